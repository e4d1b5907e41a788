using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the input mode for increment and decrement commands.
    /// </summary>
    [Flags]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "Done by design")]
    public enum BitSwitchInteractionModes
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
        MouseClicks = 4
    }
}
