// Stand-in for the Silverlight 2 runtime: the mouse events' types.
namespace System.Windows.Input;

public delegate void MouseEventHandler(object sender, MouseEventArgs e);

public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);

public class MouseEventArgs : RoutedEventArgs
{
}

public class MouseButtonEventArgs : MouseEventArgs
{
}
