// Written new: declared nowhere in the tree; 273's type converters (and its MEF cache, 363) name it as
// NationalInstruments.Controls.CompassInteractionModes, and the compass model (362's CompassModel) combines its values:
// All is ArrowKeys, Click, Drag and MouseWheel together.
using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the ways a compass can be interacted with.
    /// </summary>
    [Flags]
    public enum CompassInteractionModes
    {
        /// <summary>
        /// The compass is not editable by interaction.
        /// </summary>
        None = 0,

        /// <summary>
        /// Arrow keys interact with the compass.
        /// </summary>
        ArrowKeys = 1,

        /// <summary>
        /// Mouse clicks interact with the compass.
        /// </summary>
        Click = 2,

        /// <summary>
        /// Dragging interacts with the compass.
        /// </summary>
        Drag = 4,

        /// <summary>
        /// The mouse wheel interacts with the compass.
        /// </summary>
        MouseWheel = 8,

        /// <summary>
        /// Every interaction.
        /// </summary>
        All = ArrowKeys | Click | Drag | MouseWheel
    }
}
