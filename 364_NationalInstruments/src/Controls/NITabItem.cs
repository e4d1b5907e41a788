using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A tab item control.
    /// </summary>
    public class NITabItem : TabItem
    {
        static NITabItem()
        {
            // This OverrideMetadata call tells the system that this element wants to provide a style 
            // that is different than its base class.
            // This style is defined in themes\generic.xaml
            DefaultStyleKeyProperty.OverrideMetadata(typeof(NITabItem), new FrameworkPropertyMetadata(typeof(NITabItem)));
            // The IsEnabled metadata is overridden with a coercion that returns the base value and
            // a change handler that does nothing.
            IsEnabledProperty.OverrideMetadata(typeof(NITabItem), new FrameworkPropertyMetadata(OnIsEnabledChanged, OnCoerceIsEnabled));
        }

        private static object OnCoerceIsEnabled(DependencyObject d, object basevalue)
        {
            return basevalue;
        }

        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
