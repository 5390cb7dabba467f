namespace PPTViewer.Tests;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;

/// <summary>
/// Runs the viewer as the plug-in stand-in starts it, in a process of its own.
/// </summary>
internal static class Viewer
{
    /// <summary>
    /// A slide show listing the slides; its package holds the first packed (none: no package).
    /// </summary>
    internal static string MakeSlideShow(int listed, int packed)
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        var images = Enumerable.Range(1, listed).Select(i => $"<Image Id=\"{i}\">{i}</Image>");
        File.WriteAllText(Path.Combine(folder, "SlideShowXML.xml"), $"<S><SlideShowName>s.zip</SlideShowName>{string.Concat(images)}</S>");
        if (packed > 0)
        {
            using ZipArchive package = ZipFile.Open(Path.Combine(folder, "s.zip"), ZipArchiveMode.Create);
            Enumerable.Range(1, packed).ToList().ForEach(i => package.CreateEntry(i.ToString()));
        }

        return folder;
    }

    /// <summary>
    /// Runs the host on the folder (null: the sample), then started, then the commands: each
    /// page printed, as a line by element name, and what went to the page's script console.
    /// </summary>
    internal static (List<Dictionary<string, string>> Pages, string Script) Run(string folder, Action started, params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "Host.dll"), folder ?? AppContext.BaseDirectory });
        start.RedirectStandardInput = start.RedirectStandardOutput = start.RedirectStandardError = true;
        using Process host = Process.Start(start);
        var script = host.StandardError.ReadToEndAsync();
        host.StandardOutput.Peek();
        started?.Invoke();
        host.StandardInput.Write(string.Join("\n", commands));
        host.StandardInput.Close();
        var pages = host.StandardOutput.ReadToEnd().Split("\n\n", StringSplitOptions.RemoveEmptyEntries)
            .Select(page => page.Split('\n').ToDictionary(line => line.Split(' ')[0]));
        return (pages.ToList(), script.Result);
    }
}
