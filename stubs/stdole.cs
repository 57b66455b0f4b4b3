// Stand-in for OLE's standard font (stdole), which needs COM: a font that keeps what is set on it.
namespace stdole
{
  public interface IFontDisp
  {
    string Name { get; set; }
    decimal Size { get; set; }
    bool Bold { get; set; }
    bool Italic { get; set; }
  }

  public class StdFontClass : IFontDisp
  {
    public string Name { get; set; }
    public decimal Size { get; set; }
    public bool Bold { get; set; }
    public bool Italic { get; set; }
  }
}
