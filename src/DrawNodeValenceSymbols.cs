/*
 * Draws a coloured marker over each visible simple junction in the current map view, labelled with
 * how many edge features connect to it. DrawSymbols first rebuilds six text symbols. It then walks
 * the layers of the focus map and, for each visible simple-junction feature layer, runs a spatial
 * search limited to the visible extent. Each junction found is drawn straight to the screen with
 * the symbol picked by its edge count. Sizes and the generic-junction switch are read from
 * DrawValence's static settings on every run. Errors are caught and ignored at each level, so a
 * failure stops only the step it happens in.
 */
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using System;
using System.Linq;

namespace ValenceRenderer_CSharp
{
  class DrawNodeValenceSymbols
  {
    /// <summary>
    /// Must be set before DrawSymbols; the document, map and view are all taken from it on each
    /// call.
    /// </summary>
    public IApplication m_pApp;

    IMxDocument m_pMxDoc;
    IMap m_pMap;
    /// <summary>
    /// Indexed by edge count: slots 0 to 4 hold counts 0 to 4, and slot 5 is used for five or more
    /// edges.
    /// </summary>
    IFormattedTextSymbol[] m_pTextSymbol = new IFormattedTextSymbol[6];
    /// <summary>
    /// Holds the display's cache setting between the start and end of one layer's drawing.
    /// </summary>
    short m_lOldActiveCache;

    public void DrawSymbols()
    {
      try
      {
        SetupSymbols();

        m_pMxDoc = (IMxDocument)m_pApp.Document;
        m_pMap = m_pMxDoc.FocusMap;
        IActiveView pActiveView = (IActiveView)m_pMap;
        IScreenDisplay pScreendisp = pActiveView.ScreenDisplay;

        // Only features within the current visible extent are of interest
        IEnvelope pEnvelope = pActiveView.Extent;

        // Build a spatial filter
        ISpatialFilter pSpatialFilter = new SpatialFilterClass();
        pSpatialFilter.Geometry = pEnvelope;
        pSpatialFilter.SearchOrder = esriSearchOrder.esriSearchOrderSpatial;
        pSpatialFilter.SpatialRel = esriSpatialRelEnum.esriSpatialRelIntersects;

        // A null type UID with recursive true enumerates every layer, including those nested in
        // group layers.
        IEnumLayer pEnumLayer = m_pMap.get_Layers(null, true);
        ILayer pLayer = pEnumLayer.Next();
        while (pLayer != null)
        {
          // Visibility is checked only on the layer's own flag, not on any group layer that
          // contains it.
          if (pLayer is IGeoFeatureLayer && pLayer.Visible)
          {
            IGeoFeatureLayer pGeoFeatureLayer = (IGeoFeatureLayer)pLayer;
            if (pGeoFeatureLayer.FeatureClass != null)
            {
              IFeatureClass pFeatureClass = pGeoFeatureLayer.FeatureClass;
              // Generic junction classes are drawn only when the option allows them.
              if (pFeatureClass.FeatureType == esriFeatureType.esriFTSimpleJunction && (DrawValence.m_showGenericJunctions || !IsGenericJunctionClass(pFeatureClass)))
              {
                // The same filter is reused for every layer, so its geometry field is reset to
                // this class's shape field before each search.
                pSpatialFilter.GeometryField = pFeatureClass.ShapeFieldName;
                DrawSimpleJunctionFeatures(pGeoFeatureLayer, pSpatialFilter, pScreendisp);
              }
            }
          }
          pLayer = pEnumLayer.Next();
        }
      }
      catch (System.Exception ex)
      {
      }
    }

    bool IsGenericJunctionClass(IFeatureClass fc)
    {
      // A class counts as generic when its dataset name contains Net_Junctions, for example a name
      // ending in _Net_Junctions. If the cast or the name lookup throws, the class is treated as
      // not generic and is drawn.
      bool genJunc = false;

      try
      {
        IDataset ds = (IDataset)fc;
        if (ds.Name.Contains("Net_Junctions"))
          genJunc = true;
      }
      catch
      {
      }

      return genJunc;
    }

    void SetupSymbols()
    {
      try
      {
        // Rebuilt on every run, so sizes changed in the options dialog take effect on the next
        // draw.
        m_pTextSymbol[0] = FormattedTextSymbol(255, 0, 0, "0"); // red
        m_pTextSymbol[1] = FormattedTextSymbol(0, 255, 0, "1"); // green
        m_pTextSymbol[2] = FormattedTextSymbol(0, 0, 255, "2"); // blue
        m_pTextSymbol[3] = FormattedTextSymbol(255, 255, 0, "3"); // yellow
        m_pTextSymbol[4] = FormattedTextSymbol(255, 0, 255, "4"); // pink
        m_pTextSymbol[5] = FormattedTextSymbol(255, 255, 255, "+"); // white
      }
      catch (System.Exception ex)
      {
      }
    }

    /// <summary>
    /// Builds a centred text symbol whose background is a marker drawn from character index 33 of
    /// the ESRI Default Marker font in the given colour. If a step throws, the partly built symbol
    /// is still returned.
    /// </summary>
    IFormattedTextSymbol FormattedTextSymbol(int r, int g, int b, string text)
    {
      IFormattedTextSymbol pFormattedTextSymbol = new TextSymbolClass();

      try
      {
        ICharacterMarkerSymbol pMarkerSymbol = CreateCharacterMarkerSymbol(DrawValence.m_markerSymbolSize, 0, 0, 0, "ESRI Default Marker", 33, r, g, b);
        IMarkerTextBackground pMarkerBackground = new MarkerTextBackgroundClass();
        IMultiLayerMarkerSymbol pSymbol = new MultiLayerMarkerSymbolClass();
        pSymbol.AddLayer((IMarkerSymbol)pMarkerSymbol);
        ILayerColorLock pLayerColorLock = (ILayerColorLock)pSymbol;
        // Locks the colour of layer 0 so the marker keeps the red, green and blue given here.
        pLayerColorLock.set_LayerColorLock(0, true);
        pMarkerBackground.Symbol = (IMarkerSymbol)pSymbol;

        pFormattedTextSymbol.Color.RGB = 0;
        stdole.IFontDisp pFont = CreateFont("Arial", false, false, DrawValence.m_markerTextSize);
        pFormattedTextSymbol.Font = pFont;

        pFormattedTextSymbol.HorizontalAlignment = esriTextHorizontalAlignment.esriTHACenter;
        pFormattedTextSymbol.VerticalAlignment = esriTextVerticalAlignment.esriTVACenter;
        pFormattedTextSymbol.Background = (ITextBackground)pMarkerBackground;
      }
      catch (System.Exception ex)
      {
      }

      return pFormattedTextSymbol;
    }

    ICharacterMarkerSymbol CreateCharacterMarkerSymbol(
      double size,
      double angle,
      double xoffset,
      double yoffset,
      string fontName,
      int charIdx,
      int r,
      int g,
      int b
      )
    {
      ICharacterMarkerSymbol pCharacterMarkerSymbol = new CharacterMarkerSymbolClass();

      try
      {
        pCharacterMarkerSymbol.Font = CreateFont(fontName, false, false, 2.0);
        pCharacterMarkerSymbol.Size = size;
        pCharacterMarkerSymbol.Angle = angle;
        pCharacterMarkerSymbol.Color = CreateColor(r, g, b, false);
        pCharacterMarkerSymbol.XOffset = xoffset;
        pCharacterMarkerSymbol.YOffset = yoffset;
        pCharacterMarkerSymbol.CharacterIndex = charIdx;
      }
      catch
      {
      }

      return pCharacterMarkerSymbol;
    }

    private stdole.IFontDisp CreateFont(
      string fontName,
      bool fontBold,
      bool fontItalic,
      double fontSize
      )
    {
      stdole.IFontDisp pFont = (stdole.IFontDisp)new stdole.StdFontClass();

      try
      {
        pFont.Name = fontName;
        pFont.Size = (decimal)fontSize;
        if (fontBold)
          pFont.Bold = true;
        if (fontItalic)
          pFont.Italic = true;
      }
      catch
      {
      }

      return pFont;
    }

    IRgbColor CreateColor(int r, int g, int b, bool isNull)
    {
      IRgbColor pColor = new RgbColorClass();

      try
      {
        pColor.Red = r;
        pColor.Green = g;
        pColor.Blue = b;
        pColor.NullColor = isNull;
      }
      catch
      {
      }

      return pColor;
    }

    /// <summary>
    /// Draws one layer's junctions directly on the display with screen caching turned off.
    /// </summary>
    private void DrawSimpleJunctionFeatures(IGeoFeatureLayer gfl, ISpatialFilter sf, IScreenDisplay sd)
    {
      IFeatureCursor pCursor = null;

      try
      {
        // The previous active cache is saved here and restored after drawing, even a failed one,
        // so later drawing uses it again.
        m_lOldActiveCache = sd.ActiveCache;
        sd.ActiveCache = (short)esriScreenCache.esriNoScreenCache;
        sd.StartDrawing(0, (short)esriScreenCache.esriNoScreenCache);

        // With recycling on, each NextFeature call may reuse the same feature object, so each
        // feature is used only inside this loop.
        pCursor = gfl.SearchDisplayFeatures(sf, true);
        IFeature pFeature = pCursor.NextFeature();
        while (pFeature != null)
        {
          DrawSimpleJunctionFeature(pFeature, sd);
          pFeature = pCursor.NextFeature();
        }
      }
      catch (System.Exception ex)
      {
      }
      finally
      {
        // Drawing is finished and the cursor released even when drawing fails. The cursor is
        // still null if the failure came before the search, and the release error is then ignored.
        sd.FinishDrawing();
        sd.ActiveCache = m_lOldActiveCache;
        ReleaseCOMObject(pCursor);
      }
    }

    private void DrawSimpleJunctionFeature(IFeature fea, IScreenDisplay sd)
    {
      try
      {
        // Features that are not simple junctions are left undrawn.
        if (fea is ISimpleJunctionFeature)
        {
          ISimpleJunctionFeature pSimpleJunctionFeature = (ISimpleJunctionFeature)fea;
          int nEdges = pSimpleJunctionFeature.EdgeFeatureCount;
          sd.ScaleContents = true;
          // For example, a junction with 2 edges gets the blue symbol and the text 2. A junction
          // with 7 edges gets the white symbol but still shows 7, because the drawn text comes
          // from the count and not from the + stored in the symbol.
          if (nEdges <= 4)
            sd.SetSymbol((ISymbol)m_pTextSymbol[nEdges]);
          else
            sd.SetSymbol((ISymbol)m_pTextSymbol[5]);
          string sVal = System.Convert.ToString(nEdges);
          sd.DrawText(fea.Shape, sVal);
        }
      }
      catch (System.Exception ex)
      {
      }
    }

    /// <summary>
    /// Any error from the release is swallowed, so the cleanup in the finally block cannot throw.
    /// </summary>
    void ReleaseCOMObject(object obj)
    {
      try
      {
        System.Runtime.InteropServices.Marshal.ReleaseComObject(obj);
      }
      catch
      { }
    }
  }
}
