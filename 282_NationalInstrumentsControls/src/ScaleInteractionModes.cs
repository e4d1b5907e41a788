// Written new: declared nowhere in the tree; flags like the other interaction modes; 288 sets Zoom.
using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies how a scale responds to the user.
    /// </summary>
    [Flags]
    public enum ScaleInteractionModes
    {
        None = 0,
        EditRange = 1,
        Zoom = 2
    }
}
