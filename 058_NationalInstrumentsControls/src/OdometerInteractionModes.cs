using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the input methods for increment and decrement commands.
    /// </summary>
    [Flags]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "Done by design")]
    public enum OdometerInteractionModes
    {
        /// <summary>
        /// The numeric is not editable by interaction.
        /// </summary>
        ReadOnly = 0,

        /// <summary>
        /// Arrow keys can be used to increment and decrement the value.
        /// </summary>
        ArrowKeys = 1,

        /// <summary>
        /// The scroll wheel can be used to increment and decrement the value.
        /// </summary>
        ScrollWheel = 2,

        /// <summary>
        /// Mouse clicks (on the control itself) can be used to increment and decrement the value.
        /// </summary>
        MouseClicks = 4,

        // The names 362's odometer model writes, on the flags above.
        /// <summary>The arrow keys change the value.</summary>
        AllowKeyboard = ArrowKeys,
        /// <summary>The scroll wheel changes the value.</summary>
        AllowMouseWheelOnly = ScrollWheel,
        /// <summary>Mouse clicks change the value.</summary>
        AllowMouseClick = MouseClicks
    }
}
