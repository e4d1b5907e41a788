// Written new: declared nowhere in the tree; flags (All combines the edges and the fill); the handle, start/middle/offset,
// cursor, data-range and border members are the ones 278's range cursor and wave generator test panel use (the next free bits).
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
        LeftHandle = 256,
        Start = 512,
        DataRangeStart = 1024,
        DataRangeEnd = 2048,
        Middle = 4096,
        Cursor = 8192,
        Offset = 16384,
        Border = 32768,
        All = Left | Right | Top | Bottom | Fill
    }
}
