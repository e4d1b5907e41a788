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
        EditRange = 1 << 4,

        // The names 362's pointer models (knob, attitude indicator, numeric pointer) write, on the flags above.
        /// <summary>The value can be edited by dragging the pointer.</summary>
        Edit = Drag,
        /// <summary>The pointer moves by dragging relative to where it was clicked.</summary>
        RelativePositioningOnClick = Drag,
        RelativePositioning = Drag,
        None = ReadOnly,
        /// <summary>The pointer jumps to where the control is clicked.</summary>
        AbsolutePositioning = Snap,
        /// <summary>The value can be edited with the keyboard.</summary>
        KeyboardEditing = ArrowKeys,
        /// <summary>The value can be changed with the mouse wheel.</summary>
        MouseWheel = ScrollWheel,
        /// <summary>The value can be changed with the mouse wheel.</summary>
        MouseWheelAdjustment = ScrollWheel,
        /// <summary>The scale (range) can be edited.</summary>
        Scale = EditRange,
        /// <summary>Elements can be added to an array of pointers.</summary>
        AddArray = 1 << 5,
        /// <summary>A right click shows the shortcut menu.</summary>
        RightClickShowsShortcutMenu = 1 << 6,
        /// <summary>The pointer can be adjusted finely.</summary>
        FineAdjustment = 1 << 7,
        // The two modes 351's JSON model serializer writes out (no declared value means the same).
        /// <summary>The pointer springs back after the user changes the value.</summary>
        ResettableOnValueChange = 1 << 8,
        /// <summary>The pointer springs back after the value is changed from outside.</summary>
        ResettableOnExternalValueChange = 1 << 9,
        /// <summary>Every flag.</summary>
        AllMask = ArrowKeys | Drag | Snap | ScrollWheel | EditRange | AddArray | RightClickShowsShortcutMenu | FineAdjustment
    }
}
