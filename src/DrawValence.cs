/*
 * A toolbar button that clears the active tool and draws junction valence symbols on the current
 * map. Its static fields hold the drawing settings; the options dialog writes them and the drawer
 * reads them on every run.
 */
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace ValenceRenderer_CSharp
{
  public class DrawValence : ESRI.ArcGIS.Desktop.AddIns.Button
  {
    public static double m_markerSymbolSize = 8.0;
    public static double m_markerTextSize = 4.0;
    public static bool m_showGenericJunctions = true;

    public DrawValence()
    {
    }

    protected override void OnClick()
    {
      ArcMap.Application.CurrentTool = null;

      DrawNodeValenceSymbols drawer = new DrawNodeValenceSymbols();
      drawer.m_pApp = ArcMap.Application;
      drawer.DrawSymbols();
    }

    protected override void OnUpdate()
    {
      Enabled = ArcMap.Application != null;
    }
  }

}
