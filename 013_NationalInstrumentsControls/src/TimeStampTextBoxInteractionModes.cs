using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the interaction mode of the TimeStampTextBox.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "ReadOnly is equivalent to no interaction.")]
    [Flags]
    public enum TimeStampTextBoxInteractionModes
    {
        /// <summary>
        /// The control cannot be edited.
        /// </summary>
        ReadOnly = 0,

        /// <summary>
        /// The value contained in the control can be changed using arrow keys.
        /// </summary>
        ArrowKeys = 1 << 0,

        /// <summary>
        /// The value contained in the control can be changed using the scroll wheel. 
        /// </summary>
        ScrollWheel = 1 << 1,

        /// <summary>
        /// The value contained in the control can be changed by clicking the up and down buttons.
        /// </summary>
        ButtonClicks = 1 << 2,

        /// <summary>
        /// The value contained in the control can be changed via textual input.
        /// </summary>
        TextInput = 1 << 3,
        
        /// <summary>
        /// The value contained in the control can be changed by clicking the calendar button.
        /// </summary>
        CalendarButton = 1 << 4,

        // The names 362's time stamp model writes, on the flags above.
        /// <summary>The value can be stepped up with the arrow keys and buttons.</summary>
        Increment = ArrowKeys | ButtonClicks,
        /// <summary>The value can be stepped down with the arrow keys and buttons.</summary>
        Decrement = ArrowKeys | ButtonClicks,
        /// <summary>The text can be typed.</summary>
        Keyboard = TextInput,
        /// <summary>The calendar button opens the calendar.</summary>
        Calendar = CalendarButton,
        /// <summary>The control shows its shortcut menu.</summary>
        Context = 1 << 5
    }
}
