// Stand-in for the Silverlight 2 runtime: the hosting page, whose script console is standard error.
namespace System.Windows.Browser;

using System.Collections.Generic;

public static class HtmlPage
{
    public static HtmlWindow Window { get; } = new HtmlWindow();
}

public class HtmlWindow
{
    private readonly Dictionary<string, EventHandler<HtmlEventArgs>> handlers = new Dictionary<string, EventHandler<HtmlEventArgs>>();

    /// <summary>
    /// Silverlight runs the script in the page and returns its result; this stub only writes the
    /// script to standard error and returns null.
    /// </summary>
    public object Eval(string code)
    {
        Console.Error.WriteLine(code);
        return null;
    }

    public bool AttachEvent(string eventName, EventHandler<HtmlEventArgs> handler)
    {
        this.handlers[eventName] = this.handlers.GetValueOrDefault(eventName) + handler;
        return true;
    }

    internal void OnEvent(string eventName, HtmlEventArgs e) => this.handlers.GetValueOrDefault(eventName)?.Invoke(this, e);
}

public class HtmlEventArgs : EventArgs
{
    internal HtmlEventArgs(ScriptObject eventObject) => this.EventObject = eventObject;

    public ScriptObject EventObject { get; }

    internal bool DefaultPrevented { get; private set; }

    public void PreventDefault() => this.DefaultPrevented = true;
}

public class ScriptObject
{
    private readonly Dictionary<string, object> properties;

    internal ScriptObject(Dictionary<string, object> properties) => this.properties = properties;

    public object GetProperty(string name) => this.properties.GetValueOrDefault(name);
}
