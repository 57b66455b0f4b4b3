// Stand-in for ESRI's ArcObjects geometry library (ESRI.ArcGIS.Geometry): points and envelopes.
namespace ESRI.ArcGIS.Geometry
{
  public interface IGeometry
  {
  }

  public interface IEnvelope : IGeometry
  {
  }

  public class Point : IGeometry
  {
    public double X { get; set; }
    public double Y { get; set; }
  }

  public class Envelope : IEnvelope
  {
    public double XMin { get; set; }
    public double YMin { get; set; }
    public double XMax { get; set; }
    public double YMax { get; set; }

    public bool Contains(Point p)
    {
      return p.X >= XMin && p.X <= XMax && p.Y >= YMin && p.Y <= YMax;
    }
  }
}
