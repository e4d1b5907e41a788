using NationalInstruments.Restricted;

using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Represents an argument that can be used when passing around a change to a value.
    /// </summary>
    /// <typeparam name="TData">Type of data that changed.</typeparam>
    public class ValueChangedEventArgs<TData> : EventArgs
    {
        /// <summary>
        /// Gets the old value.
        /// </summary>
        public TData OldValue { get; }

        /// <summary>
        /// Gets the new value.
        /// </summary>
        public TData NewValue { get; }

        /// <summary>
        /// Gets the source of the change.
        /// </summary>
        public PropertyChangeSource Source { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueChangedEventArgs{TData}"/> class.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        /// <param name="source">Source where the value changed.</param>
        public ValueChangedEventArgs(TData oldValue, TData newValue, PropertyChangeSource source)
        {
            // The values are stored as given, with no check of whether old and new differ.
            OldValue = oldValue;
            NewValue = newValue;
            Source = source;
        }

        /// <summary>Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</summary>
        public override string ToString()
        {
            return "{0}: OldValue={1}, NewValue={2}".FormatWithCurrentCulture(
                                                        GetType().GetDisplayName(),
                                                        OldValue,
                                                        NewValue);
        }
    }

    /// <summary>
    /// Represents an argument that can be used when passing around a change to a value.
    /// </summary>
    /// <typeparam name="TData">Type of data that changed.</typeparam>
    public class ValueChangingEventArgs<TData> : System.ComponentModel.CancelEventArgs
    {
        /// <summary>
        /// Gets the old value.
        /// </summary>
        public TData OldValue { get; }

        /// <summary>
        /// Gets or sets the new value.
        /// </summary>
        public TData NewValue { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueChangingEventArgs{TData}"/> class.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        public ValueChangingEventArgs(TData oldValue, TData newValue)
        {
            // Old value is fixed at construction, while NewValue stays settable so handlers may
            // replace the proposed value as well as cancel the change.
            OldValue = oldValue;
            NewValue = newValue;
        }

        /// <summary>Returns a <see cref="System.String"/> that represents the current <see cref="System.Object"/>.</summary>
        public override string ToString()
        {
            // Cancel is included so a log of the arguments shows whether a handler vetoed the
            // change.
            return "{0}: OldValue={1}, NewValue={2}, Cancel={3}".FormatWithCurrentCulture(
                                                        GetType().GetDisplayName(),
                                                        OldValue,
                                                        NewValue,
                                                        Cancel);
        }
    }
}
