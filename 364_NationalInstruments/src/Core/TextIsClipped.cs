using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// The directions in which text does not fit its box.
    /// </summary>
    [Flags]
    public enum TextIsClipped
    {
        None = 0,
        Horizontal = 1,
        Vertical = 2,
        Both = Horizontal | Vertical,
    }
}
