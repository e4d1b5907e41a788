using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides data for a <see cref="ValueChanged"/> event.
    /// </summary>
    /// <typeparam name="TData">Data type this control is configured for.</typeparam>
    public class ValueChangedEventArgs<TData> : EventArgs
    {
        /// <summary>
        /// Gets value this control was changed to.
        /// </summary>
        public TData NewValue { get; private set; }

        /// <summary>
        /// Gets how the value get changed in the control.
        /// </summary>
        public PropertyChangeSource Source { get; private set; }

        /// <summary>
        /// Initializes a new instance of the ValueChangedEventArgs class with specified value.
        /// </summary>
        /// <param name="value">Value that will be assigned.</param>
        /// <param name="source">Source of value change</param>
        public ValueChangedEventArgs(TData value, PropertyChangeSource source)
        {
            // The value is stored exactly as passed, with no validation, so a null reference TData
            // may appear here.
            NewValue = value;
            Source = source;
        }
    }
}
