// Stand-in for the Silverlight 2 runtime: a resource's stream.
namespace System.Windows.Resources;

using System.IO;

public class StreamResourceInfo
{
    public StreamResourceInfo(Stream stream, string contentType) => this.Stream = stream;

    public Stream Stream { get; }
}
