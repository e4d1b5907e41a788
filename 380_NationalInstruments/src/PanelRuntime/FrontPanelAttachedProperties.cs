using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Attached properties for uimodel state, e.g. visibility.
    /// </summary>
    public static class FrontPanelAttachedProperties
    {
        /// <summary>
        /// Identifies the FrontPanelAttachedProperties.HostedInWindow attached property.
        /// </summary>
        public static readonly DependencyProperty HostedInWindowProperty = DependencyProperty.RegisterAttached(
            "HostedInWindow",
            typeof(bool),
            typeof(FrontPanelAttachedProperties),
            new PropertyMetadata(false));

        /// <summary>
        /// Gets whether a given element is inside of a Window
        /// </summary>
        /// <param name="element">component which the attribute is queried against</param>
        /// <returns>bool</returns>
        public static bool GetHostedInWindow(DependencyObject element)
        {
            // The element must be non-null; an element that never had the value set reads back the
            // registered default of false.
            return (bool)element.GetValue(HostedInWindowProperty);
        }

        /// <summary>
        /// Sets value for whether a given element is inside of a Window
        /// </summary>
        /// <param name="element">component which the attribute is queried against</param>
        /// <param name="value"> bool postion value </param>
        public static void SetHostedInWindow(DependencyObject element, bool value)
        {
            // Stored as a local value, so it takes precedence over styles and the default for this
            // element only.
            element.SetValue(HostedInWindowProperty, value);
        }

        /// <summary>
        /// Identifies the FrontPanelAttachedProperties.AllowPanelReuse attached property.
        /// </summary>
        public static readonly DependencyProperty AllowPanelReuseProperty =
            DependencyProperty.RegisterAttached(
                "AllowPanelReuse",
                typeof(bool),
                typeof(FrontPanelAttachedProperties),
                new PropertyMetadata(true));

        /// <summary>
        /// Determine whether the panel under consideration should be reused instead of being closed
        /// </summary>
        /// <param name="element">component which the attribute is queried against</param>
        /// <returns>bool</returns>
        public static bool GetAllowPanelReuse(DependencyObject element)
        {
            // The registered default is true, so panels are reusable unless something explicitly
            // sets false on them.
            return (bool)element.GetValue(AllowPanelReuseProperty);
        }

        /// <summary>
        /// Sets value for whether the panel under consideration should be reused instead of being closed
        /// </summary>
        /// <param name="element">component which the attribute is queried against</param>
        /// <param name="value"> bool postion value </param>
        public static void SetAllowPanelReuse(DependencyObject element, bool value)
        {
            // Setting false opts this element out of reuse; clearing the local value restores the
            // default of true.
            element.SetValue(AllowPanelReuseProperty, value);
        }
    }

}
