// Does ArcMap's part for the add-in, on the stand-in in stubs/: reads a map file into the map, loads
// the add-in as its manifest Config.esaddinx says, relays button clicks as the toolbar does, and
// prints each mark that a click drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;

namespace ArcMapHost
{
  public class Host
  {
    private Map m_map;
    private object m_startup;
    private Dictionary<string, Button> m_buttons = new Dictionary<string, Button>();

    /// <summary>
    /// Builds the map, then loads the add-in beside this program: creates the class marked
    /// [StartupObject], initializes it with the application, and creates each listed button.
    /// </summary>
    public Host(string mapFile)
    {
      m_map = ReadMap(mapFile);
      string dir = AppDomain.CurrentDomain.BaseDirectory;
      XElement addIn = XDocument.Load(Path.Combine(dir, "Config.esaddinx")).Root.Element("AddIn");
      Assembly library = Assembly.LoadFrom(Path.Combine(dir, (string)addIn.Attribute("library")));
      m_startup = Activator.CreateInstance(library.GetTypes().First(t => t.IsDefined(typeof(StartupObjectAttribute), false)));
      Call(m_startup, "Initialize", new MxApplication(m_map));
      foreach (XElement button in addIn.Descendants("Button"))
      {
        string className = (string)button.Attribute("class");
        m_buttons[className] = (Button)library.CreateInstance((string)addIn.Attribute("namespace") + "." + className);
      }
    }

    /// <summary>
    /// Reads a map file: "extent XMIN YMIN XMAX YMAX", then for each layer "layer NAME junction|edge
    /// visible|hidden" followed by its features, "point X Y EDGES". Blank lines and # comments are
    /// skipped.
    /// </summary>
    public static Map ReadMap(string path)
    {
      Map map = new Map();
      FeatureClass featureClass = null;
      foreach (string line in File.ReadAllLines(path))
      {
        string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (f.Length == 0 || f[0].StartsWith("#"))
          continue;
        if (f[0] == "extent")
          map.Extent = new Envelope { XMin = Number(f[1]), YMin = Number(f[2]), XMax = Number(f[3]), YMax = Number(f[4]) };
        else if (f[0] == "layer")
        {
          featureClass = new FeatureClass(f[1], f[2] == "junction" ? esriFeatureType.esriFTSimpleJunction : esriFeatureType.esriFTSimpleEdge);
          map.Layers.Add(new FeatureLayer { FeatureClass = featureClass, Visible = f[3] == "visible" });
        }
        else if (f[0] == "point")
          featureClass.Features.Add(new Feature { Shape = new Point { X = Number(f[1]), Y = Number(f[2]) }, EdgeFeatureCount = int.Parse(f[3]) });
        else
          throw new FormatException(path + ": unknown line: " + line);
      }
      return map;
    }

    /// <summary>
    /// Updates the button and, when it is enabled, clicks it. Returns a line for each mark drawn.
    /// </summary>
    public List<string> Click(string buttonClass)
    {
      Button button = m_buttons[buttonClass];
      List<DrawnText> drawn = ((ScreenDisplay)m_map.ScreenDisplay).Drawn;
      drawn.Clear();
      Call(button, "OnUpdate");
      if (button.Enabled)
        Call(button, "OnClick");
      return drawn.Select(Describe).ToList();
    }

    public void Shutdown()
    {
      Call(m_startup, "Shutdown");
    }

    static string Describe(DrawnText mark)
    {
      IFormattedTextSymbol text = (IFormattedTextSymbol)mark.Symbol;
      IMultiLayerMarkerSymbol marker = (IMultiLayerMarkerSymbol)((IMarkerTextBackground)text.Background).Symbol;
      ICharacterMarkerSymbol layer = (ICharacterMarkerSymbol)marker.get_Layer(0);
      IRgbColor colour = (IRgbColor)layer.Color;
      Point point = (Point)mark.Geometry;
      return string.Format(CultureInfo.InvariantCulture, "{0} at ({1}, {2}): marker RGB {3},{4},{5} size {6}, text size {7}",
        mark.Text, point.X, point.Y, colour.Red, colour.Green, colour.Blue, layer.Size, text.Font.Size);
    }

    static double Number(string text)
    {
      return double.Parse(text, CultureInfo.InvariantCulture);
    }

    static object Call(object target, string method, params object[] args)
    {
      return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
    }

    [STAThread]
    static int Main(string[] args)
    {
      if (args.Length == 0)
      {
        Console.Error.WriteLine("usage: ArcMapHost.exe MAPFILE [BUTTONCLASS ...]");
        return 2;
      }
      Host host = new Host(args[0]);
      foreach (string buttonClass in args.Skip(1))
        foreach (string line in host.Click(buttonClass))
          Console.WriteLine(line);
      host.Shutdown();
      return 0;
    }
  }
}
