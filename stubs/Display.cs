// Stand-in for ESRI's ArcObjects display library (ESRI.ArcGIS.Display): colours, text and marker
// symbols that keep what is set on them, and a screen display that keeps what is drawn on it.
using System.Collections.Generic;
using ESRI.ArcGIS.Geometry;

namespace ESRI.ArcGIS.Display
{
  public enum esriScreenCache
  {
    esriNoScreenCache = -1
  }

  public enum esriTextHorizontalAlignment
  {
    esriTHACenter
  }

  public enum esriTextVerticalAlignment
  {
    esriTVACenter
  }

  public interface ISymbol
  {
  }

  public interface IColor
  {
    int RGB { get; set; }
  }

  public interface IRgbColor : IColor
  {
    int Red { get; set; }
    int Green { get; set; }
    int Blue { get; set; }
    bool NullColor { get; set; }
  }

  /// <summary>
  /// RGB packs the colour as red in the low byte, then green, then blue.
  /// </summary>
  public class RgbColorClass : IRgbColor
  {
    public int Red { get; set; }
    public int Green { get; set; }
    public int Blue { get; set; }
    public bool NullColor { get; set; }

    public int RGB
    {
      get { return Red | (Green << 8) | (Blue << 16); }
      set
      {
        Red = value & 255;
        Green = (value >> 8) & 255;
        Blue = (value >> 16) & 255;
      }
    }
  }

  public interface ITextBackground
  {
  }

  public interface IMarkerSymbol
  {
  }

  public interface IMarkerTextBackground
  {
    IMarkerSymbol Symbol { get; set; }
  }

  public class MarkerTextBackgroundClass : IMarkerTextBackground, ITextBackground
  {
    public IMarkerSymbol Symbol { get; set; }
  }

  public interface IFormattedTextSymbol
  {
    IColor Color { get; set; }
    stdole.IFontDisp Font { get; set; }
    esriTextHorizontalAlignment HorizontalAlignment { get; set; }
    esriTextVerticalAlignment VerticalAlignment { get; set; }
    ITextBackground Background { get; set; }
  }

  public class TextSymbolClass : IFormattedTextSymbol, ISymbol
  {
    public TextSymbolClass()
    {
      Color = new RgbColorClass();
    }

    public IColor Color { get; set; }
    public stdole.IFontDisp Font { get; set; }
    public esriTextHorizontalAlignment HorizontalAlignment { get; set; }
    public esriTextVerticalAlignment VerticalAlignment { get; set; }
    public ITextBackground Background { get; set; }
  }

  public interface ICharacterMarkerSymbol
  {
    stdole.IFontDisp Font { get; set; }
    double Size { get; set; }
    double Angle { get; set; }
    IColor Color { get; set; }
    double XOffset { get; set; }
    double YOffset { get; set; }
    int CharacterIndex { get; set; }
  }

  public class CharacterMarkerSymbolClass : ICharacterMarkerSymbol, IMarkerSymbol
  {
    public stdole.IFontDisp Font { get; set; }
    public double Size { get; set; }
    public double Angle { get; set; }
    public IColor Color { get; set; }
    public double XOffset { get; set; }
    public double YOffset { get; set; }
    public int CharacterIndex { get; set; }
  }

  public interface IMultiLayerMarkerSymbol
  {
    void AddLayer(IMarkerSymbol layer);
    IMarkerSymbol get_Layer(int index);
  }

  public interface ILayerColorLock
  {
    void set_LayerColorLock(int index, bool locked);
  }

  /// <summary>
  /// Marker symbols drawn one over another, in the order added.
  /// </summary>
  public class MultiLayerMarkerSymbolClass : IMultiLayerMarkerSymbol, ILayerColorLock, IMarkerSymbol
  {
    private List<IMarkerSymbol> m_layers = new List<IMarkerSymbol>();
    private Dictionary<int, bool> m_colorLocks = new Dictionary<int, bool>();

    public void AddLayer(IMarkerSymbol layer)
    {
      m_layers.Add(layer);
    }

    public IMarkerSymbol get_Layer(int index)
    {
      return m_layers[index];
    }

    public void set_LayerColorLock(int index, bool locked)
    {
      m_colorLocks[index] = locked;
    }
  }

  public interface IScreenDisplay
  {
    short ActiveCache { get; set; }
    bool ScaleContents { get; set; }
    void StartDrawing(int hDC, short cacheID);
    void FinishDrawing();
    void SetSymbol(ISymbol symbol);
    void DrawText(IGeometry geometry, string text);
  }

  /// <summary>
  /// One text drawn on the screen display, with the symbol that was set when it was drawn.
  /// </summary>
  public class DrawnText
  {
    public IGeometry Geometry;
    public string Text;
    public ISymbol Symbol;
  }

  /// <summary>
  /// Draws nothing on a screen: it keeps each text drawn, to be read back after the draw.
  /// </summary>
  public class ScreenDisplay : IScreenDisplay
  {
    private ISymbol m_symbol;

    public ScreenDisplay()
    {
      Drawn = new List<DrawnText>();
    }

    public List<DrawnText> Drawn { get; private set; }
    public short ActiveCache { get; set; }
    public bool ScaleContents { get; set; }

    public void StartDrawing(int hDC, short cacheID)
    {
    }

    public void FinishDrawing()
    {
    }

    public void SetSymbol(ISymbol symbol)
    {
      m_symbol = symbol;
    }

    public void DrawText(IGeometry geometry, string text)
    {
      Drawn.Add(new DrawnText { Geometry = geometry, Text = text, Symbol = m_symbol });
    }
  }
}
