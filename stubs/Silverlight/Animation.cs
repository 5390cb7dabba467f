// Stand-in for the Silverlight 2 runtime: storyboards, with no renderer to run them.
namespace System.Windows.Media.Animation;

using System.Collections.Generic;

public class Timeline : DependencyObject
{
}

public class DoubleAnimation : Timeline
{
    public double To { get; set; }

    /// <summary>
    /// Stand-in only: the attached Storyboard.TargetName and TargetProperty.
    /// </summary>
    public string TargetName { get; set; }

    public string TargetProperty { get; set; }
}

public class Storyboard : Timeline
{
    public List<Timeline> Children { get; } = new List<Timeline>();

    internal FrameworkElement Owner { get; set; }

    /// <summary>
    /// With no renderer to run them, each animation sets its target to its end value at once.
    /// </summary>
    public void Begin()
    {
        foreach (DoubleAnimation animation in this.Children)
        {
            object target = this.Owner.FindName(animation.TargetName);
            target.GetType().GetProperty(animation.TargetProperty).SetValue(target, animation.To);
        }
    }
}
