// Stand-in for the Silverlight 2 runtime: the controls, keeping their values; nothing lays them
// out or draws them.
namespace System.Windows.Controls;

using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

public enum Orientation { Vertical, Horizontal }

public class Control : FrameworkElement
{
    public bool IsEnabled { get; set; } = true;

    public Brush Foreground { get; set; }

    public FontFamily FontFamily { get; set; }
}

public class ContentControl : Control
{
    public object Content { get; set; }
}

public class Button : ContentControl
{
    public event RoutedEventHandler Click;

    internal void OnClick() => this.Click?.Invoke(this, new RoutedEventArgs());
}

public class UserControl : Control
{
    public UIElement Content { get; set; }
}

public class ScrollViewer : ContentControl
{
    public double VerticalOffset { get; private set; }

    /// <summary>
    /// The content's height (a vertical StackPanel's: its children's together) less the
    /// viewer's own, never below 0.
    /// </summary>
    public double ScrollableHeight => Math.Max(0, (this.Content is StackPanel panel && panel.Orientation == Orientation.Vertical
        ? panel.Children.Sum(child => ((FrameworkElement)child).Height)
        : ((FrameworkElement)this.Content).Height) - this.Height);

    /// <summary>
    /// Silverlight keeps the offset between 0 and ScrollableHeight; this stub stores any value as
    /// given.
    /// </summary>
    public void ScrollToVerticalOffset(double offset) => this.VerticalOffset = offset;
}

public class Panel : FrameworkElement
{
    public List<UIElement> Children { get; } = new List<UIElement>();
}

public class StackPanel : Panel
{
    public Orientation Orientation { get; set; }
}

public class Grid : Panel
{
}

public class Border : FrameworkElement
{
    public UIElement Child { get; set; }

    public Brush Background { get; set; }

    public Brush BorderBrush { get; set; }

    public Thickness BorderThickness { get; set; }

    public CornerRadius CornerRadius { get; set; }
}

public class Image : FrameworkElement
{
    public static readonly DependencyProperty SourceProperty = new DependencyProperty(null);

    /// <summary>
    /// Silverlight's Source can also be set; here it is read-only and is set through
    /// SetValue(SourceProperty).
    /// </summary>
    public ImageSource Source => (ImageSource)this.GetValue(SourceProperty);
}

public class TextBlock : FrameworkElement
{
    public string Text { get; set; }
}
