namespace PPTViewer
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Browser;

    /// <summary>
    /// Silverlight 2 elements have no wheel event: the browser's is handed to the viewer that has
    /// the wheel, the one under the mouse or, with UseFocusBehaviorModel, the focused one.
    /// </summary>
    public class MouseWheelSupport
    {
        private static readonly List<MouseWheelSupport> supports = new List<MouseWheelSupport>();

        private static bool rootVisualRegistered;

        /// <summary>
        /// The viewer that has the wheel now; null when none has it.
        /// </summary>
        private static FrameworkElement elementWithWheel;

        private readonly FrameworkElement childElement;

        private readonly FrameworkElement parentElement;

        /// <summary>
        /// Follows the child viewer. When it loses the wheel, the parent viewer has it again, or
        /// none when no parent is given.
        /// </summary>
        public MouseWheelSupport(FrameworkElement childElement, FrameworkElement parentElement)
        {
            this.childElement = childElement;
            this.parentElement = parentElement;
            childElement.MouseEnter += (sender, e) => this.TakeWheel(!UseFocusBehaviorModel);
            childElement.MouseLeave += (sender, e) => this.ReleaseWheel(!UseFocusBehaviorModel);
            childElement.GotFocus += (sender, e) => this.TakeWheel(UseFocusBehaviorModel);
            childElement.LostFocus += (sender, e) => this.ReleaseWheel(UseFocusBehaviorModel);
            supports.Add(this);
        }

        /// <summary>
        /// Raised for each browser wheel event while the child viewer has the wheel.
        /// </summary>
        public event EventHandler<MouseWheelEventArgs> MouseWheelMoved;

        /// <summary>
        /// False: a viewer has the wheel while the mouse is over it; true: while it has the focus.
        /// </summary>
        public static bool UseFocusBehaviorModel { get; set; }

        /// <summary>
        /// Attaches once to the browser's wheel event; the mouse leaving the root visual leaves the
        /// wheel to no viewer. A second call throws InvalidOperationException.
        /// </summary>
        public static void RegisterRootVisual(FrameworkElement rootVisual)
        {
            if (rootVisualRegistered)
            {
                throw new InvalidOperationException("The root visual is already registered.");
            }

            rootVisualRegistered = true;
            rootVisual.MouseLeave += (sender, e) => elementWithWheel = null;
            HtmlPage.Window.AttachEvent("mousewheel", OnBrowserMouseWheel);
        }

        private static void OnBrowserMouseWheel(object sender, HtmlEventArgs e)
        {
            // The browser counts 120 a notch.
            var args = new MouseWheelEventArgs(Convert.ToDouble(e.EventObject.GetProperty("wheelDelta")) / 120);
            foreach (MouseWheelSupport support in supports.FindAll(s => s.childElement == elementWithWheel))
            {
                support.MouseWheelMoved?.Invoke(support, args);
            }

            if (args.BrowserEventHandled)
            {
                e.PreventDefault();
            }
        }

        private void TakeWheel(bool inThisModel)
        {
            if (inThisModel)
            {
                elementWithWheel = this.childElement;
            }
        }

        private void ReleaseWheel(bool inThisModel)
        {
            if (inThisModel && elementWithWheel == this.childElement)
            {
                elementWithWheel = this.parentElement;
            }
        }
    }

    /// <summary>
    /// How a scroll viewer comes to have the mouse wheel: while the mouse is over it, or while it
    /// has the focus.
    /// </summary>
    public enum MouseWheelAssociationMode
    {
        OnHover,
        OnFocus
    }

    /// <summary>
    /// A turn of the browser's mouse wheel.
    /// </summary>
    public class MouseWheelEventArgs : EventArgs
    {
        public MouseWheelEventArgs(double wheelDelta)
        {
            this.WheelDelta = wheelDelta;
        }

        /// <summary>
        /// Notches, positive away from the user.
        /// </summary>
        public double WheelDelta { get; private set; }

        /// <summary>
        /// Set when a handler used the turn: the browser's own scrolling is then prevented.
        /// </summary>
        public bool BrowserEventHandled { get; set; }
    }
}
