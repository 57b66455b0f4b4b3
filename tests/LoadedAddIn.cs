using System.Reflection;
using ArcMapHost;
using ValenceRenderer_CSharp;
using Xunit;

// The settings in DrawValence are static and shared by every test.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ValenceRenderer.Tests
{
  /// <summary>
  /// The add-in loaded once for all tests with the sample map, as ArcMap.Application keeps the first
  /// application that it finds for the life of the process.
  /// </summary>
  static class LoadedAddIn
  {
    public static readonly bool EnabledBeforeLoad;
    public static readonly Host Host;

    static LoadedAddIn()
    {
      DrawValence button = new DrawValence();
      typeof(DrawValence).GetMethod("OnUpdate", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, null);
      EnabledBeforeLoad = button.Enabled;
      Host = new Host("network.txt");
    }

    public static void RestoreSettings()
    {
      DrawValence.m_markerSymbolSize = 8.0;
      DrawValence.m_markerTextSize = 4.0;
      DrawValence.m_showGenericJunctions = true;
    }
  }
}
