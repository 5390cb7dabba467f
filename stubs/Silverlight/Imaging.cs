// Stand-in for the Silverlight 2 runtime: a picture, kept as its bytes.
namespace System.Windows.Media.Imaging;

using System.IO;

public class BitmapImage : ImageSource
{
    /// <summary>
    /// Stand-in only: the picture's bytes, for the host's print-out.
    /// </summary>
    public byte[] Bytes { get; private set; }

    public void SetSource(Stream streamSource)
    {
        var content = new MemoryStream();
        streamSource.CopyTo(content);
        this.Bytes = content.ToArray();
    }
}
