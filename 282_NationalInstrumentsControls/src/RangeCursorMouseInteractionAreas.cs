// Written new: declared nowhere in the tree; flags (All combines the edges and the fill); the handle members are the ones 278 uses.
using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the areas of a range cursor that respond to the mouse.
    /// </summary>
    [Flags]
    public enum RangeCursorMouseInteractionAreas
    {
        None = 0,
        Left = 1,
        Right = 2,
        Top = 4,
        Bottom = 8,
        Fill = 16,
        TopHandle = 32,
        BottomHandles = 64,
        RightHandle = 128,
        All = Left | Right | Top | Bottom | Fill
    }
}
