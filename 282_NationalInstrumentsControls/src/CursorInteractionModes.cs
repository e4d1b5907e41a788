// Written new: declared nowhere in the tree; flags: the cursors mask Mouse.
using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies how a cursor responds to the user.
    /// </summary>
    [Flags]
    public enum CursorInteractionModes
    {
        None = 0,
        ReadOnly = 1,
        Mouse = 2
    }
}
