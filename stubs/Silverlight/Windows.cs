// Stand-in for the Silverlight 2 runtime: only what the viewer's code and views use, doing its
// work without a browser or a renderer.
namespace System.Windows;

using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Resources;

public delegate void StartupEventHandler(object sender, StartupEventArgs e);

public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

public enum Visibility { Visible, Collapsed }

public class Application
{
    private UIElement rootVisual;

    public Application() => Current = this;

    // Nothing unloads the application, so Exit is never raised.
    public event EventHandler Exit { add { } remove { } }

    public event StartupEventHandler Startup;

    public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

    public static Application Current { get; private set; }

    public SilverlightHost Host { get; } = new SilverlightHost();

    /// <summary>
    /// Setting it raises Loaded on the element.
    /// </summary>
    public UIElement RootVisual
    {
        get { return this.rootVisual; }
        // Silverlight raises Loaded on every element of the tree after layout; this stub raises it
        // at once, on the root alone.
        set { this.rootVisual = value; ((FrameworkElement)value).OnLoaded(); }
    }

    public static void LoadComponent(object component, Uri resourceLocator) => XamlLoader.Load(component, resourceLocator);

    /// <summary>
    /// Takes the entry out of the zip package, leaving the package's stream usable for the
    /// next entry. A missing entry gives null.
    /// </summary>
    public static StreamResourceInfo GetResourceStream(StreamResourceInfo zipPackageStreamResourceInfo, Uri uriResource)
    {
        using var package = new ZipArchive(zipPackageStreamResourceInfo.Stream, ZipArchiveMode.Read, true);
        using Stream entry = package.GetEntry(uriResource.OriginalString)?.Open();
        if (entry == null)
        {
            return null;
        }

        var content = new MemoryStream();
        entry.CopyTo(content);
        content.Position = 0;
        return new StreamResourceInfo(content, null);
    }

    internal void OnStartup() => this.Startup?.Invoke(this, new StartupEventArgs());

    internal void OnUnhandledException(ApplicationUnhandledExceptionEventArgs e) => this.UnhandledException?.Invoke(this, e);
}

public class StartupEventArgs : EventArgs
{
}

public class ApplicationUnhandledExceptionEventArgs : EventArgs
{
    public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled) => (this.ExceptionObject, this.Handled) = (ex, handled);

    public Exception ExceptionObject { get; set; }

    public bool Handled { get; set; }
}

public class RoutedEventArgs : EventArgs
{
}

public class DependencyProperty
{
    internal DependencyProperty(object defaultValue) => this.DefaultValue = defaultValue;

    internal object DefaultValue { get; }
}

public class DependencyObject
{
    private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

    public object GetValue(DependencyProperty dp) => this.values.TryGetValue(dp, out object value) ? value : dp.DefaultValue;

    public void SetValue(DependencyProperty dp, object value) => this.values[dp] = value;
}

public class UIElement : DependencyObject
{
    public static readonly DependencyProperty OpacityProperty = new DependencyProperty(1.0);

    public event MouseEventHandler MouseEnter;

    public event MouseEventHandler MouseLeave;

    public event MouseButtonEventHandler MouseLeftButtonDown;

    public event RoutedEventHandler GotFocus;

    public event RoutedEventHandler LostFocus;

    public double Opacity
    {
        get { return (double)this.GetValue(OpacityProperty); }
        set { this.SetValue(OpacityProperty, value); }
    }

    public Visibility Visibility { get; set; }

    internal void OnMouseEnter() => this.MouseEnter?.Invoke(this, new MouseEventArgs());

    internal void OnMouseLeave() => this.MouseLeave?.Invoke(this, new MouseEventArgs());

    /// <summary>
    /// Silverlight bubbles MouseLeftButtonDown up to the parent elements; here only this element's
    /// handlers run.
    /// </summary>
    internal void OnMouseLeftButtonDown() => this.MouseLeftButtonDown?.Invoke(this, new MouseButtonEventArgs());

    internal void OnGotFocus() => this.GotFocus?.Invoke(this, new RoutedEventArgs());

    internal void OnLostFocus() => this.LostFocus?.Invoke(this, new RoutedEventArgs());
}

public class FrameworkElement : UIElement
{
    public static readonly DependencyProperty NameProperty = new DependencyProperty(string.Empty);

    public event RoutedEventHandler Loaded;

    /// <summary>
    /// Silverlight's Name can also be set; here it is read-only and is set through
    /// SetValue(NameProperty).
    /// </summary>
    public string Name => (string)this.GetValue(NameProperty);

    public double Width { get; set; }

    public double Height { get; set; }

    public Thickness Margin { get; set; }

    public object Tag { get; set; }

    internal Dictionary<string, object> NameScope { get; set; }

    public object FindName(string name) => this.NameScope?.GetValueOrDefault(name);

    internal void OnLoaded() => this.Loaded?.Invoke(this, new RoutedEventArgs());
}

public struct Thickness
{
    private readonly double left, top, right, bottom;

    public Thickness(double uniformLength)
        : this(uniformLength, uniformLength, uniformLength, uniformLength)
    {
    }

    public Thickness(double left, double top, double right, double bottom) => (this.left, this.top, this.right, this.bottom) = (left, top, right, bottom);

    public override string ToString() => FormattableString.Invariant($"{this.left},{this.top},{this.right},{this.bottom}");
}

public struct CornerRadius
{
    /// <summary>
    /// The four radii are discarded here; Silverlight's CornerRadius keeps them in its TopLeft,
    /// TopRight, BottomRight and BottomLeft properties.
    /// </summary>
    public CornerRadius(double topLeft, double topRight, double bottomRight, double bottomLeft)
    {
    }
}
