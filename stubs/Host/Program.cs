// Stand-in for the browser plug-in: starts the viewer on a site folder, hands it the commands read
// from standard input, one a line, and prints the page after the start and after each command.
namespace PPTViewer.Host;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

public static class Program
{
    private static readonly Dictionary<string, Action<UIElement>> Inputs = new Dictionary<string, Action<UIElement>>
    {
        { "click", PluginHost.MouseLeftButtonDown }, { "enter", PluginHost.MouseEnter }, { "leave", PluginHost.MouseLeave }, { "focus", PluginHost.Focus },
    };

    /// <summary>
    /// Starts the viewer on the folder given, else on the sample beside this program.
    /// </summary>
    public static void Main(string[] args)
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        UIElement page = PluginHost.Start<App>(args.Length > 0 ? args[0] : AppContext.BaseDirectory).RootVisual;
        Print(page);
        for (string line; (line = Console.ReadLine()) != null; Print(page))
        {
            string[] words = (line + " ").Split(' ');
            FrameworkElement element = PluginHost.Named(page).FirstOrDefault(e => e.Name == words[1]);
            if (words[0] == "wheel" && double.TryParse(words[1], out double notches))
            {
                PluginHost.Wheel(notches);
            }
            else if (words[0] == "click" && element is Button button)
            {
                PluginHost.Click(button);
            }
            else if (element != null && Inputs.TryGetValue(words[0], out Action<UIElement> input))
            {
                input(element);
            }
            else
            {
                Console.WriteLine("unknown command or name: " + line);
            }
        }
    }

    /// <summary>
    /// A line for each named element: its name, its type and what shows of it.
    /// </summary>
    private static void Print(UIElement page)
    {
        foreach (FrameworkElement element in PluginHost.Named(page))
        {
            Console.WriteLine(element.Name + " " + element.GetType().Name + (element.Visibility == Visibility.Collapsed ? " collapsed" : string.Empty)
                + " opacity=" + element.Opacity + (element is Control control && !control.IsEnabled ? " disabled" : string.Empty)
                + (element is ContentControl content && content.Content is string text ? " content=" + text : string.Empty)
                + " margin=" + element.Margin
                + (element is ScrollViewer viewer ? " offset=" + viewer.VerticalOffset + "/" + viewer.ScrollableHeight : string.Empty)
                + (element is Image image ? " picture=" + (image.Source is BitmapImage picture
                    ? picture.Bytes.Length + ":" + Convert.ToHexString(SHA256.HashData(picture.Bytes), 0, 4).ToLowerInvariant()
                    : "none") : string.Empty)
                + (element is Panel panel ? " children=" + panel.Children.Count : string.Empty));
        }

        Console.WriteLine();
    }
}
