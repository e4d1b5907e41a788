using System.ComponentModel;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Provides data for a <see cref="ValueChanging"/> event.
    /// </summary>
    public class ValueChangingEventArgs<TData> : CancelEventArgs
    {
        /// <summary>
        /// Gets old property value.
        /// </summary>
        public TData OldValue { get; private set; }

        /// <summary>
        /// Gets or sets new property value.
        /// </summary>
        public TData NewValue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueChangingEventArgs{TData}" /> class with specified old and new values.
        /// </summary>
        /// <param name="oldValue">Old value.</param>
        /// <param name="newValue">New value.</param>
        public ValueChangingEventArgs(TData oldValue, TData newValue)
        {
            OldValue = oldValue;
            // NewValue is settable, so after handlers run the caller should read it back rather
            // than reuse its own argument.
            NewValue = newValue;
        }
    }
}
