/*
 * Clicks DrawValence on the shared sample map and reads each returned line: count and point before
 * the colon, marker colour after " RGB ", sizes at the end.
 */
using System.Collections.Generic;
using System.Linq;
using ValenceRenderer_CSharp;
using Xunit;

namespace ValenceRenderer.Tests
{
  public class DrawValenceTests
  {
    [Fact]
    public void ButtonsAreEnabledOnlyOnceArcMapHandsItsApplication()
    {
      // The flag was read in LoadedAddIn's static constructor, before the Host handed the add-in
      // its application; any drawn mark now shows the button enabled.
      Assert.False(LoadedAddIn.EnabledBeforeLoad);
      Assert.NotEmpty(LoadedAddIn.Host.Click("DrawValence"));
    }

    [Fact]
    public void DrawsEachVisibleJunctionInTheExtentAsItsCountWithTheOptionSizes()
    {
      List<string> marks = LoadedAddIn.Host.Click("DrawValence");

      // With the default settings the Net_Junctions points on y = 30 are drawn too.
      Assert.Equal(new[] { "0 at (10, 10)", "1 at (20, 10)", "2 at (30, 10)", "3 at (10, 20)", "4 at (20, 20)",
        "7 at (30, 20)", "2 at (10, 30)", "5 at (20, 30)" }, marks.Select(m => m.Split(':')[0]));
      Assert.All(marks, m => Assert.EndsWith(" size 8, text size 4", m));
    }

    [Fact]
    public void MarkerColourFollowsTheEdgeCount()
    {
      var colours = new Dictionary<string, string>
      {
        { "0", "255,0,0" }, { "1", "0,255,0" }, { "2", "0,0,255" }, { "3", "255,255,0" }, { "4", "255,0,255" },
        { "5", "255,255,255" }, { "7", "255,255,255" }
      };
      List<string> marks = LoadedAddIn.Host.Click("DrawValence");

      // Comparing the distinct drawn counts with the keys makes an undrawn expected count, or a
      // count without a colour, fail here instead of throwing in the lookup below.
      Assert.Equal(colours.Keys.OrderBy(k => k), marks.Select(m => m.Split(' ')[0]).Distinct().OrderBy(k => k));
      Assert.All(marks, m => Assert.Contains(" RGB " + colours[m.Split(' ')[0]] + " ", m));
    }

    [Fact]
    public void LeavesOutHiddenLayersEdgeClassesPointsOutsideAndGenericJunctionsWhenOff()
    {
      DrawValence.m_showGenericJunctions = false;
      try
      {
        // Net_Junctions lies on y = 30, the hidden layer on y = 40, the edge class on y = 50; the
        // points outside the extent are at x = 150 and x = -5.
        Assert.Equal(new[] { "(10, 10)", "(20, 10)", "(30, 10)", "(10, 20)", "(20, 20)", "(30, 20)" },
          LoadedAddIn.Host.Click("DrawValence").Select(m => m.Split(':')[0].Substring(m.IndexOf('('))));
      }
      finally
      {
        LoadedAddIn.RestoreSettings();
      }
    }
  }
}
