using System;
using System.Linq;
using System.Windows.Forms;
using ValenceRenderer_CSharp;
using Xunit;

namespace ValenceRenderer.Tests
{
  public class DrawValenceOptionsTests
  {
    /// <summary>
    /// Clicks Draw Valence Options and, once its dialog is open, enters the values and presses the
    /// named button, as a user does. Returns what the dialog showed when it opened. A dialog that the
    /// button leaves open is closed, so that the test fails instead of waiting.
    /// </summary>
    static string[] AnswerDialog(string markerSize, string textSize, bool genericJunctions, string buttonName)
    {
      string[] shown = null;
      bool leftOpen = false;
      EventHandler answer = (sender, e) =>
      {
        Form form = Application.OpenForms.OfType<frmOptions>().FirstOrDefault();
        if (form == null)
          return;
        if (shown != null)
        {
          leftOpen = true;
          form.Close();
          return;
        }
        CheckBox box = (CheckBox)form.Controls["chkGenericJunctions"];
        shown = new[] { form.Controls["txtMarkerSize"].Text, form.Controls["txtTextSize"].Text, box.Checked.ToString() };
        form.Controls["txtMarkerSize"].Text = markerSize;
        form.Controls["txtTextSize"].Text = textSize;
        box.Checked = genericJunctions;
        ((Button)form.Controls[buttonName]).PerformClick();
      };
      Application.Idle += answer;
      LoadedAddIn.Host.Click("DrawValenceOptions");
      Application.Idle -= answer;
      Assert.False(leftOpen, buttonName + " left the dialog open");
      return shown;
    }

    [Fact]
    public void OkStoresTheSizesThatParseAndTheCheckboxForTheNextDraw()
    {
      try
      {
        Assert.Equal(new[] { "8", "4", "True" }, AnswerDialog("abc", "6", false, "cmdOK"));

        Assert.Equal(8.0, DrawValence.m_markerSymbolSize);
        Assert.Equal(6.0, DrawValence.m_markerTextSize);
        Assert.False(DrawValence.m_showGenericJunctions);
        Assert.All(LoadedAddIn.Host.Click("DrawValence"), m => Assert.EndsWith(" size 8, text size 6", m));
      }
      finally
      {
        LoadedAddIn.RestoreSettings();
      }
    }

    [Fact]
    public void CancelLeavesTheSettings()
    {
      try
      {
        AnswerDialog("5", "6", false, "cmdCancel");

        Assert.Equal(8.0, DrawValence.m_markerSymbolSize);
        Assert.Equal(4.0, DrawValence.m_markerTextSize);
        Assert.True(DrawValence.m_showGenericJunctions);
      }
      finally
      {
        LoadedAddIn.RestoreSettings();
      }
    }
  }
}
