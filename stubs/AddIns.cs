// Stand-in for ESRI's add-in assembly (ESRI.ArcGIS.Desktop.AddIns): the base classes that ArcMap's
// add-in framework gives an add-in. The host calls the protected members, as ArcMap does.
using System;

namespace ESRI.ArcGIS.Desktop.AddIns
{
  /// <summary>
  /// Marks the class that the host creates and initializes when it loads the add-in.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class StartupObjectAttribute : Attribute
  {
  }

  public abstract class AddInEntryPoint
  {
    protected virtual bool Initialize(object hook)
    {
      return true;
    }

    protected virtual void Shutdown()
    {
    }
  }

  public abstract class Button
  {
    public bool Enabled { get; set; }

    protected virtual void OnClick()
    {
    }

    protected virtual void OnUpdate()
    {
    }
  }
}
