// Stand-in for ArcMap's application and document (ESRI.ArcGIS.Framework, ESRI.ArcGIS.ArcMapUI): what
// the host hands the add-in as its hook, holding one document with one map.
namespace ESRI.ArcGIS.Framework
{
  public interface IApplication
  {
    object Document { get; }
    object CurrentTool { get; set; }
  }

  public interface IDockableWindowManager
  {
  }
}

namespace ESRI.ArcGIS.ArcMapUI
{
  using ESRI.ArcGIS.Carto;
  using ESRI.ArcGIS.Framework;

  public interface IMxApplication
  {
  }

  public interface IMxDocument
  {
    IMap FocusMap { get; }
  }

  public interface IDocumentEvents_Event
  {
  }

  public class MxApplication : IApplication, IMxApplication
  {
    public MxApplication(IMap map)
    {
      Document = new MxDocument { FocusMap = map };
    }

    public object Document { get; private set; }
    public object CurrentTool { get; set; }
  }

  public class MxDocument : IMxDocument
  {
    public IMap FocusMap { get; set; }
  }
}
