using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A tab control.
    /// </summary>
    public class NITabControl : TabControl
    {
        /// <summary>
        /// The default style key makes WPF look up an NITabControl style instead of the TabControl
        /// one.
        /// </summary>
        static NITabControl()
        {
            // This OverrideMetadata call tells the system that this element wants to provide a style that is different than its base class.
            // This style is defined in themes\generic.xaml
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NITabControl), new FrameworkPropertyMetadata(typeof(NITabControl)));
        }

        /// <summary>
        /// Creates or identifies the element that is used to display the given item.
        /// </summary>
        /// <returns>Returns <see cref="NITabItem"/>.</returns>
        protected override DependencyObject GetContainerForItemOverride()
        {
            // Containers are NITabItem so that generated tabs pick up the NITabItem style.
            return new NITabItem();
        }
    }
}
