using System;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Specifies that the implementing a control that accepts input of time values.
    /// </summary>
    /// <typeparam name="TValue">The type of value accepted by the control.</typeparam>
    public interface ITimeStampTextBox<TValue> : IValueControl<TValue>
    {
        /// <summary>
        /// Gets or sets the kind of date and time represented by the <see cref="IValueControl{TValue}.Value"/> property.
        /// </summary>
        /// <value>The kind of date and time represented by the <see cref="IValueControl{TValue}.Value"/> property.</value>
        DateTimeKind DisplayKind { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the drop-down calendar is currently displayed on screen.
        /// </summary>
        /// <value>True if the drop-down calendar is currently displayed on screen, otherwise false.</value>        
        bool IsPopupOpen { get; set; }

        /// <summary>
        /// Gets the object used to convert values between <see cref="ITimeStampTextBox{TValue}"/> format and the 
        /// <see cref="IValueControl{TValue}.Value"/> type.
        /// </summary>
        /// <value>The objects that resulted from converting the values between formats.</value>
        TimeValueFormatter ValueFormatter { get; }

        /// <summary>
        /// Gets or sets the maximum and minimum values that the object can hold.
        /// </summary>
        Range<TValue> Range { get; set; }

        /// <summary>
        /// Sets the control to display a particular value.
        /// <remarks>This API is for external use only. For internal use, PendingChange methods are used.</remarks>
        /// </summary>
        /// <param name="value">The time represented within the control.</param>
        /// <exception cref="DataValidationException">Changing to the specified value
        /// would put the control in an invalid state.</exception>
        void ChangeValue(TValue value);

        /// <summary>
        /// Returns the display value for a given unspecified DateTimeKind value
        /// </summary>
        /// <param name="value">The unspecified value to convert to the selected date</param>
        /// <param name="displayKind">The kind of selected date</param>
        /// <returns>the resulting display value</returns>
        TValue GetDisplayValue(TValue value, DateTimeKind displayKind);
    }
}
