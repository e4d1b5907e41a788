// Written new: declared nowhere in the tree; flags: the renderers combine them.
using System;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// The render-target options a draw call reads.
    /// </summary>
    [Flags]
    internal enum UsedOptions
    {
        None = 0,
        Stroke = 1,
        Fill = 2,
        Thickness = 4,
        PointShape = 8,
        StrokeFromFill = 16,
        LinePattern = 32,
        LineJoin = 64,
        LineCaps = 128,
        DashArray = 256
    }
}
