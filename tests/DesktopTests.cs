/*
 * Drives the Windows Forms atlas as a user would, reaching its private fields, menu items and
 * protected key and click handlers through reflection. Each test opens a form, acts on the menu,
 * arrow keys or picture tiles, and checks the map block position in MapPartX and MapPartY and
 * which pictures are shown. The last two tests check the data the moves rely on: every map image
 * the blocks can reach is embedded, and every trial country lands inside the wrap range.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Atlas = WorldAtlas.WorldAtlas;

// Jobs B1-B5 of the Windows Forms program, through the form as Main creates it (run under Xvfb).
public class DesktopTests
{
    /// <summary>
    /// Non-public is included so private fields and protected handlers such as OnKeyDown resolve.
    /// </summary>
    const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// The 3 by 3 picture boxes of the map block, named by column and row.
    /// </summary>
    static readonly string[] Tiles = { "C1R1", "C2R1", "C3R1", "C1R2", "C2R2", "C3R2", "C1R3", "C2R3", "C3R3" };

    static T Get<T>(Atlas f, string name) => (T)typeof(Atlas).GetField(name, Any).GetValue(f);
    static PictureBox Pic(Atlas f, string name) => Get<PictureBox>(f, "DrawImage" + name);
    /// <summary>
    /// Looks the method up on the runtime type, so a control's protected handler is found as well
    /// as the form's.
    /// </summary>
    static void Call(object o, string method, EventArgs e) => o.GetType().GetMethod(method, Any).Invoke(o, new object[] { e });
    static Atlas Open() { var f = new Atlas(); f.Show(); return f; }
    static void Key(Atlas f, Keys k) => Call(f, "OnKeyDown", new KeyEventArgs(k));
    static void Tile(Atlas f, string t) => Call(Pic(f, t), "OnClick", EventArgs.Empty);
    static void Item(Atlas f, string item) => Get<MenuItem>(f, item).PerformClick();

    [Fact]
    public void B1_StartShowsMenusAndSplash()
    {
        using var f = Open();
        Assert.Equal("World Atlas 2.0", f.Text);
        Assert.Equal(new[] { "Move", "|", "Menu" }, f.Menu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
        Assert.True(Pic(f, "1").Visible);
        Assert.NotNull(Pic(f, "1").Image);
    }

    [Fact]
    public void B2_PickingAustriaShowsItsTileBlockAndTheTrialLineNothing()
    {
        using var f = Open();
        var list = Get<ListBox>(f, "listBox1");
        Item(f, "menuItem5");
        Assert.True(list.Visible && list.Focused);
        list.SelectedItem = "Austria";
        // Austria puts the block's position at column 31, row 4 and hides the list.
        Assert.Equal((31, 4), (f.MapPartX, f.MapPartY));
        Assert.False(list.Visible);
        Assert.All(Tiles, t => Assert.True(Pic(f, t).Visible && Pic(f, t).Image != null));
        Assert.False(list.Focused);   // the arrow keys reach the form again, not the hidden list

        Item(f, "menuItem5");
        // The trial line leaves the position as it was and hides every control, tiles included.
        list.SelectedItem = "For full listing please buy full version!";
        Assert.Equal((31, 4), (f.MapPartX, f.MapPartY));
        Assert.DoesNotContain(f.Controls.Cast<Control>(), c => c.Visible);
    }

    // From (1,1): up wraps to row 22, down wraps back to 1, left wraps to column 60, right back to 1.
    static void Steps(Atlas f, Action up, Action down, Action left, Action right)
    {
        up(); Assert.Equal((1, 22), (f.MapPartX, f.MapPartY));
        up(); Assert.Equal((1, 21), (f.MapPartX, f.MapPartY));
        down(); down(); Assert.Equal((1, 1), (f.MapPartX, f.MapPartY));
        left(); Assert.Equal((60, 1), (f.MapPartX, f.MapPartY));
        right(); Assert.Equal((1, 1), (f.MapPartX, f.MapPartY));
        right(); Assert.Equal((2, 1), (f.MapPartX, f.MapPartY));
        // The last left returns to (1,1), and all nine tiles show the block.
        left(); Assert.All(Tiles, t => Assert.True(Pic(f, t).Visible));
    }

    [Fact]
    public void B3_MoveMenuArrowKeysAndEdgeTilesStepAndWrap()
    {
        using var f = Open();
        Steps(f, () => Item(f, "menuItem3"), () => Item(f, "menuItem4"), () => Item(f, "menuItem12"), () => Item(f, "menuItem13"));
        Steps(f, () => Key(f, Keys.Up), () => Key(f, Keys.Down), () => Key(f, Keys.Left), () => Key(f, Keys.Right));
        // The edge tiles step the map: top-centre goes up, bottom-centre down, middle-left left,
        // middle-right right.
        Steps(f, () => Tile(f, "C2R1"), () => Tile(f, "C2R3"), () => Tile(f, "C1R2"), () => Tile(f, "C3R2"));
    }

    [Theory]
    [InlineData("menuItem15")]
    [InlineData("menuItem16")]
    public void B4_AboutAndHelpShowTheirImage(string item)
    {
        using var f = Open();
        var splash = Pic(f, "1").Image;
        // A down step first shows the tiles, so the check below proves that the item hides them
        // again.
        Item(f, "menuItem4");
        Item(f, item);
        Assert.True(Pic(f, "1").Visible);
        Assert.NotSame(splash, Pic(f, "1").Image);
        Assert.DoesNotContain(Tiles, t => Pic(f, t).Visible);
    }

    [Fact]
    public void B5_ExitEndsTheMessageLoop()
    {
        using var f = new Atlas();
        int ticks = 0;
        using var timer = new Timer { Interval = 50 };
        // The first tick clicks Exit; if that did not end Application.Run, a second tick would
        // close the form and leave ticks at 2.
        timer.Tick += (s, e) => { if (++ticks == 1) Item(f, "menuItem9"); else f.Close(); };
        timer.Start();
        Application.Run(f);
        Assert.Equal(1, ticks);
    }

    // The rules B rests on.
    [Fact]
    public void EveryBlockShowPicCanReachIsEmbedded()
    {
        var names = typeof(Atlas).Assembly.GetManifestResourceNames().ToList();
        Assert.Contains("WorldAtlas.splash1.jpg", names);
        Assert.Contains("WorldAtlas.about.jpg", names);
        Assert.Contains("WorldAtlas.help.jpg", names);
        // 62 columns and 24 rows are the wrap limits 60 and 22 plus two, the far edge of a block
        // whose top-left tile sits at the limit.
        for (int y = 1; y <= 24; y++)
            for (int x = 1; x <= 62; x++)
                Assert.Contains($"WorldAtlas.map{y}-{x}.jpg", names);
    }

    [Fact]
    public void TrialListHoldsFifteenCountriesEachInsideTheWrap()
    {
        using var f = Open();
        var list = Get<ListBox>(f, "listBox1");
        // Fifteen countries and the trial line at index 15.
        Assert.Equal(16, list.Items.Count);
        Assert.Equal("For full listing please buy full version!", list.Items[15]);
        for (int i = 0; i < 15; i++)
        {
            list.SelectedIndex = i;
            Assert.InRange(f.MapPartX, 1, 60);
            Assert.InRange(f.MapPartY, 1, 22);
        }
    }
}
