using System.Windows;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// <see cref="AttitudeIndicator"/> Control Runtime Host Manager, that determines
    /// the <see cref="AttitudeIndicator"/> control's parameters.
    /// </summary>
    /// <threadsafety static="true" instance="false"/>
    public static class AttitudeIndicatorRuntimeManager
    {
        ///<summary>
        /// Identifies the Value property of AttitudeIndicatorRuntimeManager.
        ///</summary>
        public static readonly DependencyProperty ValueProperty =
           DependencyProperty.RegisterAttached("Value", typeof(object), typeof(AttitudeIndicatorRuntimeManager), new UIPropertyMetadata(null, OnValuePropertyChanged));

        ///<summary>
        /// The GetValue method returns the value of the given attached property.
        ///</summary>
        ///<param name = "obj">The element from which the property value is read.</param>
        ///<returns>The value returned is the current effective value of the specified dependency property of the input <paramref name="obj"/>.</returns>
        public static object GetValue(FrameworkElement obj)
        {
            return obj.GetValue(ValueProperty);
        }

        ///<summary>
        /// The SetValue method updates the value of a specified property on the current FrameworkElement.
        ///</summary>
        ///<param name = "obj">The element on which to set the attached property.</param>
        ///<param name = "value">The value of the attached property to set.</param>
        public static void SetValue(FrameworkElement obj, object value)
        {
            obj.SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Handles the Value property change.
        /// </summary>
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="args">
        /// Read-only <see cref="T:System.Windows.DependencyPropertyChangedEventArgs"/>, that stores and provides access to
        /// the old value and new value for each event.
        /// </param>
        private static void OnValuePropertyChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            // Non-AttitudeIndicator senders and null values are ignored.
            AttitudeIndicator attitudeIndicator = sender as AttitudeIndicator;
            if (attitudeIndicator != null && args.NewValue != null)
            {
                // The cluster is read by position, not by name. Element 0 is Roll and element 1 is
                // Pitch, which matches the order that ControlOnPitchOrRollChanged writes. A value
                // that is not an ICluster makes loggingData null, and the indexer then throws.
                var loggingData = args.NewValue as NationalInstruments.DataValues.ICluster;
                attitudeIndicator.Pitch = (double)loggingData[1];
                attitudeIndicator.Roll = (double)loggingData[0];

                // The handlers are removed and then added again on every change, so each indicator
                // keeps exactly one subscription per event no matter how often Value is set.
                attitudeIndicator.PitchChanged -= ControlOnPitchOrRollChanged;
                attitudeIndicator.RollChanged -= ControlOnPitchOrRollChanged;
                attitudeIndicator.PitchChanged += ControlOnPitchOrRollChanged;
                attitudeIndicator.RollChanged += ControlOnPitchOrRollChanged;
            }
        }

        /// <summary>
        /// This is invoked when the control's Roll or Pitch changed
        /// </summary>
        /// <param name="sender">
        /// The source of the event, this will be an <see cref="AttitudeIndicator"/> instance
        /// </param>
        /// <param name="valueChangedEventArgs">
        /// An object that contains event data. This class cannot be inherited.
        /// </param>
        private static void ControlOnPitchOrRollChanged(object sender, ValueChangedEventArgs<double> valueChangedEventArgs)
        {
            AttitudeIndicator attitudeIndicator = (AttitudeIndicator)sender;

            // The order must stay Roll then Pitch, because OnValuePropertyChanged reads index 0 as
            // Roll and index 1 as Pitch.
            object[] objects = new object[] { attitudeIndicator.Roll, attitudeIndicator.Pitch };

            var loggingData = new NationalInstruments.DataValues.DynamicCluster(
                new string[] { "Roll", "Pitch" }, objects);
            // Writing Value back calls OnValuePropertyChanged again. That call sets Pitch and Roll
            // to the same values they already have.
            SetValue(attitudeIndicator, loggingData);
        }
    }
}
