/*
 * Holds fixed identity strings for the add-in and the IDs of its two buttons. It also provides an
 * extension method that wraps a string ID in a new UID object.
 */
using System;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.esriSystem;

namespace ValenceRenderer_CSharp
{
  internal static class ThisAddIn
  {
    internal static string Name
    {
      get { return "ValenceRenderer"; }
    }

    internal static string AddInID
    {
      get { return "{cd5ab03d-cd53-41a6-abb6-d80ea2665e8c}"; }
    }

    internal static string Company
    {
      get { return "Northwind Tools"; }
    }

    internal static string Version
    {
      get { return "1.0"; }
    }

    internal static string Description
    {
      get { return "Type in a description for this Add-in."; }
    }

    internal static string Author
    {
      get { return "Jane Doe"; }
    }

    internal static string Date
    {
      get { return "12/22/2014"; }
    }

    /// <summary>
    /// Turns an ID string into a UID, so a button ID such as IDs.DrawValence can be passed where a
    /// UID is required, by writing IDs.DrawValence.ToUID().
    /// </summary>
    internal static UID ToUID(this string id)
    {
      UID uid = new UIDClass();
      uid.Value = id;
      return uid;
    }

    internal class IDs
    {
      internal static string DrawValence
      {
        get { return "Ralvador_Services_ValenceRenderer_CSharp_DrawValence"; }
      }

        internal static string DrawValenceOptions
        {
            get { return "Ralvador_Services_ValenceRenderer_CSharp_DrawValenceOptions"; }
        }
    }

  }
}
