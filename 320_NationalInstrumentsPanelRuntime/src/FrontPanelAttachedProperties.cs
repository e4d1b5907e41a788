using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Attached properties for use with FrontPanels.
    /// </summary>
    public static class FrontPanelAttachedProperties
    {
        /// <summary>
        /// A attached property to determine if a front panel or sub panel is hosted in a window.
        /// </summary>
        /// <remarks>
        /// A subpanel is just a frontpanel that is hosted on another front panel.
        /// </remarks>
        public static readonly DependencyProperty HostedInWindowProperty =
            DependencyProperty.RegisterAttached("HostedInWindow", typeof(bool), typeof(FrontPanelAttachedProperties), new PropertyMetadata(false));

        /// <summary>
        /// Gets the HostedInWindow Attached property
        /// </summary>
        /// <param name="element">The element to get the HostedInWindow BOound property</param>
        /// <returns>The value of the attached property</returns>
        public static bool GetHostedInWindow(DependencyObject element)
        {
            return (bool)element.GetValue(HostedInWindowProperty);
        }

        /// <summary>
        /// Sets the HostedInWindow attached property.
        /// </summary>
        /// <param name="element">The element that we want to set to be part of a window.</param>
        /// <param name="value">The value we want to set the property to</param>
        public static void SetHostedInWindow(DependencyObject element, bool value)
        {
            element.SetValue(HostedInWindowProperty, value);
        }

        /// <summary>
        /// A attached property to determine if a front panel or sub panel can be reused when unhosted from a window.
        /// </summary>
        public static readonly DependencyProperty AllowPanelReuseProperty =
            DependencyProperty.RegisterAttached("AllowPanelReuse", typeof(bool), typeof(FrontPanelAttachedProperties), new PropertyMetadata(true));

        /// <summary>
        /// Gets the AllowPanelReuse Attached property
        /// </summary>
        /// <param name="element">The element to get the AllowPanelReuse bound property</param>
        /// <returns>The value of the attached property</returns>
        public static bool GetAllowPanelReuse(DependencyObject element)
        {
            return (bool)element.GetValue(AllowPanelReuseProperty);
        }

        /// <summary>
        /// Sets the AllowPanelReuse attached property.
        /// </summary>
        /// <param name="element">The element that we want to set to be part of a window.</param>
        /// <param name="value">The value we want to set the property to</param>
        public static void SetAllowPanelReuse(DependencyObject element, bool value)
        {
            element.SetValue(AllowPanelReuseProperty, value);
        }
    }
}
