using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the interaction mode of the numeric pointer.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "ReadOnly is equivalent to no interaction.")]
    [Flags]
    public enum NumericPointerInteractionModes
    {
        /// <summary>
        /// The pointer cannot be changed.
        /// </summary>
        ReadOnly = 0,

        /// <summary>
        /// The pointer can be changed using the arrow keys.
        /// </summary>
        ArrowKeys = 1 << 0,

        /// <summary>
        /// The pointer can be changed by clicking and dragging the pointer.
        /// </summary>
        Drag = 1 << 1,

        /// <summary>
        /// The pointer can be changed by clicking on the control to change the value.
        /// </summary>
        Snap = 1 << 2,

        /// <summary>
        /// The pointer can be changed using the scroll wheel. 
        /// </summary>
        ScrollWheel = 1 << 3,

        /// <summary>
        /// The pointer can be changed by changing the range.
        /// </summary> 
        EditRange = 1 << 4
    }
}
