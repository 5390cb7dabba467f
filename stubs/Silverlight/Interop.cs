// Stand-in for the Silverlight 2 runtime: the plug-in's host and content, and PluginHost, the
// plug-in's side that the host program and the tests drive.
namespace System.Windows.Interop;

using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Browser;
using System.Windows.Controls;

public class SilverlightHost
{
    public Content Content { get; } = new Content();

    public Uri Source { get; internal set; }
}

public class Content
{
    private bool isFullScreen;

    public event EventHandler FullScreenChanged;

    public bool IsFullScreen
    {
        get { return this.isFullScreen; }
        set
        {
            if (value != this.isFullScreen)
            {
                this.isFullScreen = value;
                this.FullScreenChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

/// <summary>
/// Starts the application and hands it the user's input, each through the queue of work that
/// the runtime does later, and runs that queue.
/// </summary>
public static class PluginHost
{
    private static readonly Queue<Action> Queue = new Queue<Action>();

    private static UIElement focused;

    public static TApplication Start<TApplication>(string siteFolder)
        where TApplication : Application, new()
    {
        var application = new TApplication();
        application.Host.Source = new Uri(Path.Combine(Path.GetFullPath(siteFolder), "Application.xap"));
        Run(application.OnStartup);
        return application;
    }

    /// <summary>
    /// An exception goes to Application.UnhandledException, and on when no handler handles it.
    /// </summary>
    public static void RunQueue()
    {
        while (Queue.Count > 0)
        {
            try
            {
                Queue.Dequeue()();
            }
            catch (Exception exception)
            {
                var e = new ApplicationUnhandledExceptionEventArgs(exception, false);
                Application.Current.OnUnhandledException(e);
                if (!e.Handled)
                {
                    throw;
                }
            }
        }
    }

    public static void Click(Button button)
    {
        if (button.IsEnabled)
        {
            Run(button.OnClick);
        }
    }

    public static void MouseLeftButtonDown(UIElement element) => Run(element.OnMouseLeftButtonDown);

    public static void MouseEnter(UIElement element) => Run(element.OnMouseEnter);

    public static void MouseLeave(UIElement element) => Run(element.OnMouseLeave);

    public static void Focus(UIElement element)
    {
        UIElement previous = focused;
        focused = element;
        Run(() =>
        {
            previous?.OnLostFocus();
            element.OnGotFocus();
        });
    }

    /// <summary>
    /// Turns the browser's mouse wheel, positive away from the user. Returns true when the
    /// application prevented the browser's own scrolling.
    /// </summary>
    public static bool Wheel(double notches)
    {
        var e = new HtmlEventArgs(new ScriptObject(new Dictionary<string, object> { { "wheelDelta", notches * 120 } }));
        Run(() => HtmlPage.Window.OnEvent("mousewheel", e));
        return e.DefaultPrevented;
    }

    public static IEnumerable<FrameworkElement> Named(UIElement element)
    {
        object child = (element as Border)?.Child ?? (element as UserControl)?.Content ?? (element as ContentControl)?.Content;
        var below = (element is Panel panel ? panel.Children : new[] { child } as IEnumerable<object>).OfType<UIElement>().SelectMany(Named);
        return element is FrameworkElement named && named.Name.Length > 0 ? below.Prepend(named) : below;
    }

    internal static void Post(Action action) => Queue.Enqueue(action);

    private static void Run(Action input)
    {
        Post(input);
        RunQueue();
    }
}
