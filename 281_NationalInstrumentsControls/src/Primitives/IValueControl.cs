using System;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a control that holds a value which the user or the program may change.
    /// </summary>
    /// <typeparam name="TValue">The type of the value.</typeparam>
    public interface IValueControl<TValue>
    {
        /// <summary>Gets or sets the value of the control.</summary>
        TValue Value { get; set; }

        /// <summary>Occurs when the value is about to change.</summary>
        event EventHandler<ValueChangingEventArgs<TValue>> ValueChanging;

        /// <summary>Occurs when the value has changed.</summary>
        event EventHandler<ValueChangedEventArgs<TValue>> ValueChanged;
    }
}
