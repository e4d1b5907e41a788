// Written new: declared nowhere in the tree; flags: the graphs test AdjustForData with HasFlag.
using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies what a change of a graph component affects.
    /// </summary>
    [Flags]
    public enum ChangeKinds
    {
        None = 0,
        Visual = 1,
        Data = 2,
        Layout = 4,
        AdjustForData = 8,
        VisualAndData = Visual | Data,
        LayoutData = Layout | Data
    }
}
