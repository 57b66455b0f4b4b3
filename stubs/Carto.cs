// Stand-in for ESRI's ArcObjects mapping library (ESRI.ArcGIS.Carto): a map of feature layers with
// a visible extent and a screen display.
using System.Collections.Generic;
using System.Linq;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.esriSystem;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Carto
{
  public interface ILayer
  {
    bool Visible { get; }
  }

  public interface IEnumLayer
  {
    ILayer Next();
  }

  public interface IMap
  {
    IEnumLayer get_Layers(UID uid, bool recursive);
  }

  public interface IActiveView
  {
    IEnvelope Extent { get; }
    IScreenDisplay ScreenDisplay { get; }
  }

  public interface IGeoFeatureLayer
  {
    IFeatureClass FeatureClass { get; }
    IFeatureCursor SearchDisplayFeatures(ISpatialFilter filter, bool recycling);
  }

  public class Map : IMap, IActiveView
  {
    public Map()
    {
      Layers = new List<ILayer>();
      ScreenDisplay = new ScreenDisplay();
    }

    public List<ILayer> Layers { get; private set; }
    public IEnvelope Extent { get; set; }
    public IScreenDisplay ScreenDisplay { get; private set; }

    /// <summary>
    /// Walks the layers in map order; Next returns null after the last. There are no group layers.
    /// </summary>
    public IEnumLayer get_Layers(UID uid, bool recursive)
    {
      return new EnumLayer(Layers.GetEnumerator());
    }

    private class EnumLayer : IEnumLayer
    {
      private IEnumerator<ILayer> m_layers;

      public EnumLayer(IEnumerator<ILayer> layers)
      {
        m_layers = layers;
      }

      public ILayer Next()
      {
        return m_layers.MoveNext() ? m_layers.Current : null;
      }
    }
  }

  public class FeatureLayer : ILayer, IGeoFeatureLayer
  {
    public bool Visible { get; set; }
    public IFeatureClass FeatureClass { get; set; }

    /// <summary>
    /// Finds the features of the layer's class whose point lies inside the filter's envelope.
    /// </summary>
    public IFeatureCursor SearchDisplayFeatures(ISpatialFilter filter, bool recycling)
    {
      Envelope extent = (Envelope)filter.Geometry;
      return new FeatureCursor(((FeatureClass)FeatureClass).Features.Where(f => extent.Contains((Point)f.Shape)));
    }
  }
}
