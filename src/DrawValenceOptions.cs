/*
 * A toolbar button that clears the active tool, opens the options dialog modally and disposes it
 * once closed. It is enabled only while an ArcMap application hook is available.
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
  public class DrawValenceOptions : ESRI.ArcGIS.Desktop.AddIns.Button
  {
    public DrawValenceOptions()
    {
    }

    protected override void OnClick()
    {
      ArcMap.Application.CurrentTool = null;

      frmOptions frm = new frmOptions();
      frm.Execute();
      frm.Dispose();
    }

    protected override void OnUpdate()
    {
      Enabled = ArcMap.Application != null;
    }
  }

}
