/*
 * Keeps one shared host object and the hook objects the add-in framework passes in, so static
 * helpers can later find a hook by interface. The first instance to be initialized becomes the
 * shared host. Later initializations only add their hook to that host's list, skipping duplicates.
 * GetHook searches the list in insertion order and returns the first hook of the requested type.
 * It returns null once Shutdown has cleared the shared state.
 */
using System;
using ESRI.ArcGIS.Desktop.AddIns;
using System.Collections.Generic;
using System.Diagnostics;


namespace ValenceRenderer_CSharp
{
  namespace Internal
  {

    [StartupObjectAttribute()]
    [System.Diagnostics.DebuggerNonUserCode]
    public sealed class AddInStartupObject : AddInEntryPoint
    {
      private static AddInStartupObject _sAddInHostManager;
      private List<object> m_addinHooks = null;

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      public AddInStartupObject()
      {
      }

      [System.Diagnostics.DebuggerNonUserCode()]
      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      protected override bool Initialize(object hook)
      {
        // True only for the first initialization; later instances add their hook to the host and
        // report false.
        bool returnValue = (_sAddInHostManager == null);

        if ((_sAddInHostManager == null))
        {
          _sAddInHostManager = this;
          m_addinHooks = new List<object>();
          m_addinHooks.Add(hook);
        }
        else if (!_sAddInHostManager.m_addinHooks.Contains(hook))
          _sAddInHostManager.m_addinHooks.Add(hook);

        return returnValue;
      }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      [System.Diagnostics.DebuggerNonUserCode()]
      protected override void Shutdown()
      {
        _sAddInHostManager = null;
        m_addinHooks = null;
      }

      [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
      [System.Diagnostics.DebuggerNonUserCode()]
      internal static T GetHook<T>() where T : class
      {
        if ((_sAddInHostManager != null))
          foreach (object hook in _sAddInHostManager.m_addinHooks)
          {
            if (hook is T)
              return hook as T;
          }
        return null;
      }

      public static AddInStartupObject GetThis()
      {
        return _sAddInHostManager;
      }

    }

  }
}
