// Written new: declared nowhere in the tree; flags: interactions combine them; 351 names it in NationalInstruments.Controls.Primitives.
using System;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Specifies the mouse events that trigger a graph interaction.
    /// </summary>
    [Flags]
    public enum GraphInteractionTriggers
    {
        None = 0,
        MouseDown = 1,
        MouseMove = 2,
        MouseUp = 4,
        Click = 8
    }
}
