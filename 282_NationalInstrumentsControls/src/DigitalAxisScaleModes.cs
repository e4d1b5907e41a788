// Written new: declared nowhere in the tree; flags: the digital axis tests them with HasFlag.
using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies when a digital axis adjusts to its plots.
    /// </summary>
    [Flags]
    public enum DigitalAxisScaleModes
    {
        None = 0,
        Fit = 1,
        DataChange = 2,
        InteractiveChange = 4
    }
}
