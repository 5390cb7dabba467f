// Stand-in for the Silverlight 2 runtime: the view reader behind Application.LoadComponent.
namespace System.Windows;

using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Xml.Linq;

/// <summary>
/// Reads a view into its component: elements become objects, attributes set properties or
/// wire the component's handlers, and each x:Name, resources' too, goes into its name scope.
/// </summary>
internal class XamlLoader
{
    private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

    private readonly object component;

    private readonly Dictionary<string, object> names = new Dictionary<string, object>();

    private XamlLoader(object component) => this.component = component;

    /// <summary>
    /// Reads the view "/Assembly;component/Path", embedded in the component's assembly as Path.
    /// </summary>
    internal static void Load(object component, Uri resourceLocator)
    {
        var loader = new XamlLoader(component);
        string path = resourceLocator.OriginalString.Split(";component/")[1];
        loader.Fill(component, XElement.Load(component.GetType().Assembly.GetManifestResourceStream(path)));
        if (component is FrameworkElement element)
        {
            element.NameScope = loader.names;
        }
    }

    /// <summary>
    /// Text as a string, enum, bool, brush (a colour's name), number, a type built from a
    /// string, or a structure such as Thickness built from its comma-separated numbers.
    /// </summary>
    private static object Convert(string text, Type type)
    {
        object[] numbers() => text.Split(',').Select(n => (object)double.Parse(n, CultureInfo.InvariantCulture)).ToArray();
        return type == typeof(string) || type == typeof(object) ? text
            : type.IsEnum ? Enum.Parse(type, text)
            : type == typeof(bool) ? bool.Parse(text)
            : type == typeof(Brush) ? new SolidColorBrush((Color)typeof(Colors).GetProperty(text).GetValue(null))
            : type == typeof(double) ? numbers()[0]
            : type.GetConstructor(new[] { typeof(string) }) != null ? Activator.CreateInstance(type, text)
            : Activator.CreateInstance(type, numbers());
    }

    private object Create(XElement element)
    {
        string xmlNamespace = element.Name.NamespaceName, name = element.Name.LocalName;
        object instance = Activator.CreateInstance(xmlNamespace.StartsWith("clr-namespace:", StringComparison.Ordinal)
            ? this.component.GetType().Assembly.GetType(xmlNamespace.Substring(14) + "." + name)
            : typeof(XamlLoader).Assembly.GetTypes().First(type => type.IsPublic && type.Name == name));
        if (instance is Storyboard storyboard)
        {
            storyboard.Owner = (FrameworkElement)this.component;
        }

        this.Fill(instance, element);
        return instance;
    }

    private void Fill(object instance, XElement element)
    {
        foreach (XAttribute attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != Xaml + "Class"))
        {
            // An attached property such as Storyboard.TargetName is kept on the element itself.
            string name = attribute.Name.LocalName.Split('.').Last();
            EventInfo handledEvent = instance.GetType().GetEvent(name);
            if (attribute.Name == Xaml + "Name")
            {
                this.names[attribute.Value] = instance;
                (instance as FrameworkElement)?.SetValue(FrameworkElement.NameProperty, attribute.Value);
            }
            else if (handledEvent != null)
            {
                handledEvent.AddEventHandler(instance, Delegate.CreateDelegate(handledEvent.EventHandlerType, this.component, attribute.Value));
            }
            else
            {
                PropertyInfo property = instance.GetType().GetProperty(name);
                property.SetValue(instance, Convert(attribute.Value, property.PropertyType));
            }
        }

        foreach (XElement child in element.Elements())
        {
            if (child.Name.LocalName.Contains('.'))
            {
                // The resources, which are found by their x:Name.
                child.Elements().ToList().ForEach(resource => this.Create(resource));
            }
            else if (instance is Panel panel)
            {
                panel.Children.Add((UIElement)this.Create(child));
            }
            else if (instance is Storyboard storyboard)
            {
                storyboard.Children.Add((Timeline)this.Create(child));
            }
            else
            {
                // A Border's Child, or the Content of the others.
                instance.GetType().GetProperty(instance is Border ? "Child" : "Content").SetValue(instance, this.Create(child));
            }
        }
    }
}
