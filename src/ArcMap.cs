using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ValenceRenderer_CSharp
{
  /// <summary>
  /// Contains some useful framework objects for working with ArcMap.
  /// </summary>
  /// <remarks>
  /// <para>To access the IApplication object: just use ArcMap.Application.</para>
  /// <para>
  /// To access the IMxDocument object currently active within ArcMap: just use ArcMap.Document.
  /// Note that this will be null if no document is open (i.e. ArcMap first started with no document).
  /// Also note that this is the currently active document, and may change as the user opens and closes documents.
  /// </para>
  /// <para>Use ArcMap.Events to access most ArcMap events.</para>
  /// </remarks>
  internal static class ArcMap
  {
    /// <summary>
    /// The value is cached after the first successful lookup. While it is null, every access
    /// retries the hook lookup.
    /// </summary>
    private static IApplication s_app = null;
    private static IDocumentEvents_Event s_docEvent;

    /// <summary>
    /// Gets a reference to the ArcMap IApplication interface for the current ArcMap session.
    /// Will be null if ArcMap is not the host.
    /// </summary>
    public static IApplication Application
    {
      get
      {
        if (s_app == null)
          s_app = Internal.AddInStartupObject.GetHook<IMxApplication>() as IApplication;

        return s_app;
      }
    }

    /// <summary>
    /// Gets a reference to the ArcMap document interface for the current ArcMap session.
    /// Will be null if no document is open.
    /// </summary>
    /// <remarks>
    /// <para>This will be the currently active document, if the user has multiple documents open.</para>
    /// </remarks>
    public static IMxDocument Document
    {
      // Not cached, so it always follows the document that is currently active.
      get
      {
        if (Application != null)
          return Application.Document as IMxDocument;
        else
          return null;
      }
    }

    /// <summary>
    /// Null when the host is not ArcMap, because Application is null then.
    /// </summary>
    public static IMxApplication ThisApplication
    {
      get
      {
        return Application as IMxApplication;
      }
    }

    /// <summary>
    /// Null unless the application object supports this interface.
    /// </summary>
    public static IDockableWindowManager DockableWindowManager
    {
      get
      {
        return Application as IDockableWindowManager;
      }
    }

    public static IDocumentEvents_Event Events
    {
      get
      {
        // Re-read on every access so handlers attach to the active document. The field holds the
        // last object returned.
        s_docEvent = Document as IDocumentEvents_Event;
        return s_docEvent;
      }
    }

  }
}
