// Written new: declared nowhere in the tree; flags: the Smith axes test them with HasFlag.
using System;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Specifies the grids a Smith chart shows.
    /// </summary>
    [Flags]
    public enum SmithDisplayModes
    {
        None = 0,
        Impedance = 1,
        Admittance = 2
    }
}
