// Stand-in for ESRI's ArcObjects system library (ESRI.ArcGIS.esriSystem): the UID of a COM class.
namespace ESRI.ArcGIS.esriSystem
{
  public interface UID
  {
    object Value { get; set; }
  }

  public class UIDClass : UID
  {
    public object Value { get; set; }
  }
}
