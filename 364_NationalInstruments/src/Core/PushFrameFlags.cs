using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Members are bit values that can be combined with |; None (zero) means no option is set.
    /// </summary>
    [Flags]
    public enum PushFrameFlags : int
    {
        None = 0x0,
        PushKeyboardInput = 0x1,
    }
}
