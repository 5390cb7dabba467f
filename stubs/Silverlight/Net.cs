// Stand-in for the Silverlight 2 runtime: a WebClient that reads the site folder and completes
// from the queue that PluginHost runs.
namespace System.Net;

using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Interop;

public delegate void DownloadStringCompletedEventHandler(object sender, DownloadStringCompletedEventArgs e);

public delegate void OpenReadCompletedEventHandler(object sender, OpenReadCompletedEventArgs e);

public class DownloadStringCompletedEventArgs : AsyncCompletedEventArgs
{
    internal DownloadStringCompletedEventArgs(Stream content, Exception error)
        : base(error, false, null) => this.Result = content == null ? null : new StreamReader(content).ReadToEnd();

    public string Result { get; }
}

public class OpenReadCompletedEventArgs : AsyncCompletedEventArgs
{
    internal OpenReadCompletedEventArgs(Stream content, Exception error)
        : base(error, false, null) => this.Result = content;

    public Stream Result { get; }
}

public class WebClient
{
    public event DownloadStringCompletedEventHandler DownloadStringCompleted;

    public event OpenReadCompletedEventHandler OpenReadCompleted;

    public void DownloadStringAsync(Uri address) => Read(address, (content, error) => this.DownloadStringCompleted?.Invoke(this, new DownloadStringCompletedEventArgs(content, error)));

    public void OpenReadAsync(Uri address) => Read(address, (content, error) => this.OpenReadCompleted?.Invoke(this, new OpenReadCompletedEventArgs(content, error)));

    /// <summary>
    /// Resolves the address against the application's package, as Silverlight does, and reads
    /// it from the queue, never inside the call. A file that can't be read gives the error.
    /// </summary>
    private static void Read(Uri address, Action<Stream, Exception> completed)
    {
        PluginHost.Post(() =>
        {
            Stream content = null;
            Exception error = null;
            try
            {
                content = new MemoryStream(File.ReadAllBytes(new Uri(Application.Current.Host.Source, address).LocalPath));
            }
            catch (Exception exception)
            {
                error = exception;
            }

            completed(content, error);
        });
    }
}
