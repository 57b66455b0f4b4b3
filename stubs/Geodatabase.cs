// Stand-in for ESRI's ArcObjects geodatabase library (ESRI.ArcGIS.Geodatabase): feature classes held
// in memory, their features, and the spatial filter that selects them.
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Geodatabase
{
  public enum esriSearchOrder
  {
    esriSearchOrderSpatial
  }

  public enum esriSpatialRelEnum
  {
    esriSpatialRelIntersects
  }

  public enum esriFeatureType
  {
    esriFTSimpleJunction,
    esriFTSimpleEdge
  }

  public interface ISpatialFilter
  {
    IGeometry Geometry { get; set; }
    esriSearchOrder SearchOrder { get; set; }
    esriSpatialRelEnum SpatialRel { get; set; }
    string GeometryField { get; set; }
  }

  public class SpatialFilterClass : ISpatialFilter
  {
    public IGeometry Geometry { get; set; }
    public esriSearchOrder SearchOrder { get; set; }
    public esriSpatialRelEnum SpatialRel { get; set; }
    public string GeometryField { get; set; }
  }

  public interface IFeatureClass
  {
    esriFeatureType FeatureType { get; }
    string ShapeFieldName { get; }
  }

  public interface IDataset
  {
    string Name { get; }
  }

  public interface IFeature
  {
    IGeometry Shape { get; }
  }

  public interface ISimpleJunctionFeature
  {
    int EdgeFeatureCount { get; }
  }

  public interface IFeatureCursor
  {
    IFeature NextFeature();
  }

  /// <summary>
  /// A feature class of points, named, of one feature type, with its features in memory.
  /// </summary>
  public class FeatureClass : IFeatureClass, IDataset
  {
    public FeatureClass(string name, esriFeatureType featureType)
    {
      Name = name;
      FeatureType = featureType;
      Features = new List<Feature>();
    }

    public string Name { get; private set; }
    public esriFeatureType FeatureType { get; private set; }
    public string ShapeFieldName { get { return "Shape"; } }
    public List<Feature> Features { get; private set; }
  }

  /// <summary>
  /// A network feature: its point and the number of edges that meet there.
  /// </summary>
  public class Feature : IFeature, ISimpleJunctionFeature
  {
    public IGeometry Shape { get; set; }
    public int EdgeFeatureCount { get; set; }
  }

  /// <summary>
  /// Walks the features that a search found; NextFeature returns null after the last.
  /// </summary>
  public class FeatureCursor : IFeatureCursor
  {
    private IEnumerator<Feature> m_features;

    public FeatureCursor(IEnumerable<Feature> features)
    {
      m_features = features.GetEnumerator();
    }

    public IFeature NextFeature()
    {
      return m_features.MoveNext() ? m_features.Current : null;
    }
  }
}
