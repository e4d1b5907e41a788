using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Represents an behavior which handles a control's ValueChanged event.
    /// </summary>
    public class ValueChangedEventBehavior : EventBehaviorManager
    {
        /// <summary>
        /// Backing dependency property.
        /// </summary>
        public static readonly DependencyProperty BehaviorProperty = DependencyProperty.RegisterAttached(
           "Behavior", typeof(ValueChangedEventBehavior), typeof(ValueChangedEventBehavior),
           new FrameworkPropertyMetadata(null, HandleEventBehaviorChanged));

        /// <summary>
        /// Sets an eventbehavior onto a dependency object.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <param name="behavior">The behavior.</param>
        public static void SetBehavior(DependencyObject visual, ValueChangedEventBehavior behavior) => visual.SetValue(BehaviorProperty, behavior);

        /// <summary>
        /// Gets an eventbehavior from a dependency object.
        /// </summary>
        /// <param name="visual">The visual.</param>
        /// <returns></returns>
        public static ValueChangedEventBehavior GetBehavior(DependencyObject visual) => visual.GetValue(BehaviorProperty) as ValueChangedEventBehavior;

        /// <summary>
        /// Occurs the value changed event asynchronously.
        /// </summary>
        public Task OccurValueChangedAsync(object oldValue, object newValue)
        {
            // Id 2 marks a value change. Old and new values are passed as given, boxed as object.
            var data = new ValueChangeEventNativeData { Control = (uint)ControlReference, OldValue = oldValue, NewValue = newValue };
            // The task is returned so callers can await delivery of the event.
            return this.OccurEventAsync(2u, data);
        }

        /// <summary>
        /// This layout is the payload sent with event 2; keep the field order as it is.
        /// </summary>
        private struct ValueChangeEventNativeData
        {
            public uint Control;
            public object OldValue;
            public object NewValue;
        }
    }
}
