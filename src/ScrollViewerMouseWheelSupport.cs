namespace PPTViewer
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// The Scroll viewer wheel support.
    /// </summary>
    public static class ScrollViewerMouseWheelSupport
    {
        /// <summary>
        /// The default scroll amount.
        /// </summary>
        private const int DEFAULT_SCROLL_AMOUNT = 30;

        /// <summary>
        /// Initializes the specified application's root visual for mouse wheel support. The
        /// specified root visual must matched what is return by Application.Current.RootVisual.
        /// Calling this function twice will throw an InvalidOperationException.
        /// </summary>
        /// <param name="applicationRootVisual">
        /// Silverlight application's root visual element. In a typical application,
        /// this should be a Grid that hosts the rest of the visual tree.
        /// </param>
        public static void Initialize(FrameworkElement applicationRootVisual)
        {
            // The default mode is OnHover.
            Initialize(applicationRootVisual, MouseWheelAssociationMode.OnHover);
        }

        /// <summary>
        /// Initializes the specified application's root visual for mouse wheel support with
        /// a specific association mode. The specified root visual must matched what is return
        /// by Application.Current.RootVisual. Calling this function twice will throw an
        /// InvalidOperationException.
        /// </summary>
        /// <param name="applicationRootVisual">
        /// Silverlight application's root visual element. In a typical application,
        /// this should be a Grid that hosts the rest of the visual tree.
        /// </param>
        /// <param name="activationMode">
        /// Specifies how mouse wheel ParentScrollBehavior association occurs. It's set to
        /// OnHover by default.
        /// </param>
        public static void Initialize(FrameworkElement applicationRootVisual, MouseWheelAssociationMode activationMode)
        {
            MouseWheelSupport.RegisterRootVisual(applicationRootVisual);
            // The focus model is used only for OnFocus; any other mode uses hover.
            MouseWheelSupport.UseFocusBehaviorModel = activationMode == MouseWheelAssociationMode.OnFocus;
        }
        
        /// <summary>
        /// Add mouse wheel support to a child scroll viewer. Uses the
        /// default scroll amount.
        /// </summary>
        public static ScrollViewer AddMouseWheelSupport(this ScrollViewer scrollViewer)
        {
            // A null parent means only the child viewer takes wheel scrolling.
            return AddMouseWheelSupport(null, scrollViewer, DEFAULT_SCROLL_AMOUNT);
        }

        /// <summary>
        /// Add mouse wheel support to a child scroller viewer.
        /// </summary>
        public static ScrollViewer AddMouseWheelSupport(this ScrollViewer scrollViewer, double scrollAmount)
        {
            return AddMouseWheelSupport(null, scrollViewer, scrollAmount);
        }

        /// <summary>
        /// Add mouse wheel support to a parent - child scroll viewer combo.
        /// </summary>
        public static ScrollViewer AddMouseWheelSupport(this ScrollViewer parentScrollViewer, ScrollViewer childScrollViewer)
        {
            return AddMouseWheelSupport(parentScrollViewer, childScrollViewer, DEFAULT_SCROLL_AMOUNT);
        }

        /// <summary>
        /// Add mouse wheel support to a parent - child scroll viewer combo.
        /// </summary>
        public static ScrollViewer AddMouseWheelSupport(this ScrollViewer parentScrollViewer, ScrollViewer childScrollViewer, double scrollAmount)
        {
            // Each call creates a new wheel handler for the child viewer with its own scroll
            // amount.
            var mouseWheelSupport = new MouseWheelSupport(childScrollViewer, parentScrollViewer);
            mouseWheelSupport.MouseWheelMoved += (source, eventArgs) =>
            {
                // A positive delta lowers the offset. For example, offset 100, delta 1 and amount
                // 30 give 70.
                double delta = eventArgs.WheelDelta;

                // Accelerate
                delta *= scrollAmount;

                // Roll it
                var newValue = childScrollViewer.VerticalOffset - delta;
                // The offset is clamped to the range 0 to ScrollableHeight. For example, offset
                // 10, delta 1 and amount 30 give -20, which becomes 0.
                if (newValue > childScrollViewer.ScrollableHeight)
                    newValue = childScrollViewer.ScrollableHeight;
                else if (newValue < 0)
                    newValue = 0;
                childScrollViewer.ScrollToVerticalOffset(newValue);

                eventArgs.BrowserEventHandled = true;
            };
            // The child is returned even when a parent is given, so calls can be chained on it.
            return childScrollViewer;
        }
    }
}
