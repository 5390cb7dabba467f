// Stand-in for the Silverlight 2 runtime: colours, brushes and fonts, which nothing draws.
namespace System.Windows.Media;

public struct Color
{
    internal uint Argb { get; set; }
}

public static class Colors
{
    public static Color Black => new Color { Argb = 0xFF000000 };

    public static Color Gray => new Color { Argb = 0xFF808080 };

    public static Color Magenta => new Color { Argb = 0xFFFF00FF };

    public static Color White => new Color { Argb = 0xFFFFFFFF };
}

public class Brush : DependencyObject
{
}

public class SolidColorBrush : Brush
{
    public SolidColorBrush(Color color) => this.Color = color;

    public Color Color { get; }
}

public class FontFamily
{
    /// <summary>
    /// Unlike Silverlight's FontFamily, this stub discards the family name.
    /// </summary>
    public FontFamily(string familyName)
    {
    }
}

public class ImageSource : DependencyObject
{
}
