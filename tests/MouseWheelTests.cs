/*
 * Drives wheel handling in a viewer started once with eight listed and packed slides. PluginHost
 * supplies the pointer, focus and wheel events, and the tests read the ScrollViewer offsets that
 * result. Every test shares the static Scroller, so its offset and registration carry from test to
 * test. Each wheel notch moves 30 units, downward for negative deltas, and is clamped to the
 * content ends.
 */
namespace PPTViewer.Tests;

using System;
using System.Windows.Controls;
using System.Windows.Interop;
using Xunit;

/// <summary>
/// The wheel, on a viewer of 8 slides started once here: the root visual registers once.
/// </summary>
public class MouseWheelTests
{
    /// <summary>
    /// Started once for the class, so the root visual is already registered by the time Initialize
    /// is called again.
    /// </summary>
    private static readonly ScrollViewer Scroller = (ScrollViewer)((Page)PluginHost.Start<App>(Viewer.MakeSlideShow(8, 8)).RootVisual).FindName("Scroller");

    [Fact]
    public void WheelOverTheStripScrollsItWithinItsEndsAndOffTheStripScrollsNothing()
    {
        PluginHost.MouseEnter(Scroller);
        // Wheel reports whether the event was handled; scrolling up at the top is still handled
        // but stays at 0.
        Assert.True(PluginHost.Wheel(100));
        Assert.Equal(0, Scroller.VerticalOffset);
        PluginHost.Wheel(-1);
        // Worked through: -1 gives 30, -100 stops at the end, 480, and 3 then gives 480 - 90 =
        // 390.
        Assert.Equal(30, Scroller.VerticalOffset);
        PluginHost.Wheel(-100);
        Assert.Equal(480, Scroller.VerticalOffset);
        PluginHost.Wheel(3);
        Assert.Equal(390, Scroller.VerticalOffset);

        PluginHost.MouseLeave(Scroller);
        // Once the pointer has left, the wheel goes unhandled.
        Assert.False(PluginHost.Wheel(-1));
        Assert.Equal(390, Scroller.VerticalOffset);
    }

    [Fact]
    public void WithTheFocusModelTheFocusedStripScrollsUntilItLosesTheFocus()
    {
        // Read first because the shared strip keeps whatever offset earlier tests left.
        double offset = Scroller.VerticalOffset;
        MouseWheelSupport.UseFocusBehaviorModel = true;
        PluginHost.Focus(Scroller);
        PluginHost.MouseEnter(Scroller);
        PluginHost.MouseLeave(Scroller);
        // Focus decides here, so this notch scrolls even though the pointer has left.
        PluginHost.Wheel(-1);
        PluginHost.Focus(new Button());
        PluginHost.Wheel(-1);
        // Switched back before asserting, so the static setting does not carry into later tests.
        MouseWheelSupport.UseFocusBehaviorModel = false;

        Assert.Equal(offset + 30, Scroller.VerticalOffset);
    }

    [Fact]
    public void AChildGivesTheWheelBackToItsParentWhenTheMouseLeavesIt()
    {
        // Each is 100 high over 500 of content, which leaves 400 to scroll.
        ScrollViewer parent = Tall(), child = Tall();
        parent.AddMouseWheelSupport();
        parent.AddMouseWheelSupport(child);

        PluginHost.MouseEnter(child);
        PluginHost.Wheel(-1);
        PluginHost.MouseLeave(child);
        // With the pointer off the child, the parent takes the wheel: -2 moves it 60.
        PluginHost.Wheel(-2);

        Assert.Equal(30, child.VerticalOffset);
        Assert.Equal(60, parent.VerticalOffset);
    }

    [Fact]
    public void TheRootVisualRegistersOnlyOnce()
    {
        Assert.Throws<InvalidOperationException>(() => ScrollViewerMouseWheelSupport.Initialize(Scroller));
    }

    private static ScrollViewer Tall()
    {
        return new ScrollViewer { Height = 100, Content = new StackPanel { Children = { new Border { Height = 500 } } } };
    }
}
