using System.Windows;

namespace NationalInstruments.Comparison.View
{
    /// <summary>
    /// An attribute to control if a control should show change or not.
    /// </summary>
    public static class ShowChangeBehavior
    {
        /// <summary>
        /// ShowChange Attribute.
        /// </summary>
        public static readonly DependencyProperty ShowChangeProperty = DependencyProperty.RegisterAttached(
            "ShowChange",
            typeof(bool),
            typeof(ShowChangeBehavior),
            new UIPropertyMetadata(false, OnShowChangePropertyChanged));

        /// <summary>
        /// Get the value of the ShowChange.
        /// </summary>
        public static bool GetShowChange(FrameworkElement control)
        {
            return (bool)control.GetValue(ShowChangeProperty);
        }

        /// <summary>
        /// Set the value of the ShowChange.
        /// </summary>
        public static void SetShowChange(FrameworkElement control, bool value)
        {
            control.SetValue(ShowChangeProperty, value);
        }

        /// <summary>
        /// Method for handling ShowChange is changed.
        /// </summary>
        private static void OnShowChangePropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs eventArgs)
        {
            // Only elements implementing IShowChangeControl react; others just store the value.
            // The callback runs only when the value changes, so setting false on an element still
            // at the default false never calls ShowChange.
            IShowChangeControl control = dependencyObject as IShowChangeControl;
            // NewValue is always a bool because the property is registered as bool.
            control?.ShowChange((bool)eventArgs.NewValue);
        }
    }
}
