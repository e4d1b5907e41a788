using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Config.Hardware
{
    /// <summary>
    /// Represents a custom <see cref="FrameworkElement" /> for binding a visual state to a <see cref="Control" />.
    /// </summary>
    public class VisualStateBinder : FrameworkElement
    {
        /// <summary>
        /// The Attached DependencyProperty for the StateString property.
        /// </summary>
        public static DependencyProperty StateStringProperty
            = DependencyProperty.RegisterAttached("StateString",
                typeof(string), typeof(VisualStateBinder),
                new PropertyMetadata(new PropertyChangedCallback(OnStateStringPropertyChanged)));

        /// <summary>
        /// Get the Attached DependencyProperty for the StateString property.
        /// </summary>
        /// <param name="control">The control that has the property set.</param>
        /// <returns>The string for the StateString.</returns>
        public static string GetStateString(DependencyObject control)
        {
            return (string)control.GetValue(StateStringProperty);
        }
        
        /// <summary>
        /// Sets the Attached DependencyProperty for the StateString property.
        /// </summary>
        /// <param name="control">The control to set the StateString on.</param>
        /// <param name="value">The new value for StateString property.</param>
        public static void SetStateString(DependencyObject control, object value)
        {
            // The value is typed as object, so a non-string value reaches SetValue unchanged. The
            // changed callback then treats it as null and uses "Default".
            control.SetValue(StateStringProperty, value);
        }

        /// <summary>
        /// Only Control instances can change visual state. On any other DependencyObject the value
        /// is stored but has no effect.
        /// </summary>
        private static void OnStateStringPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            Control control = sender as Control;
            if (control != null)
            {
                string state = e.NewValue as string;
                // A null or empty state maps to a state named "Default", which the control's
                // template has to define for the change to take effect.
                if (string.IsNullOrEmpty(state))
                {
                    state = "Default";
                }

                // The state change is deferred to the dispatcher rather than made inside the
                // property-change callback. UseTransitions is read when the delegate runs, so a
                // value set right after StateString still applies.
                control.Dispatcher.BeginInvoke((System.Action)delegate
                {
                    VisualStateManager.GoToState(control, state, GetUseTransitions(sender));
                });
            }
        }

        /// <summary>
        /// The Attached DependencyProperty for the UseTransitions property.
        /// </summary>
        public static DependencyProperty UseTransitionsProperty
            = DependencyProperty.RegisterAttached("UseTransitions",
                typeof(bool), typeof(VisualStateBinder), new PropertyMetadata(false));

        /// <summary>
        /// Get the Attached DependencyProperty for the UseTransitions property.
        /// </summary>
        /// <param name="control">The control that has the property set.</param>
        /// <returns>A boolean value indicating whether or not we use transitions.</returns>
        public static bool GetUseTransitions(DependencyObject control)
        {
            return (bool)control.GetValue(UseTransitionsProperty);
        }
        
        /// <summary>
        /// Sets the Attached DependencyProperty for the UseTransitions property.
        /// </summary>
        /// <param name="control">The control to set the StateString on.</param>
        /// <param name="value">The new value for UseTransitions property.</param>
        public static void SetUseTransitions(DependencyObject control, object value)
        {
            // The value is typed as object, and GetUseTransitions casts the stored value to bool.
            control.SetValue(UseTransitionsProperty, value);
        }
    }
}
