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
        // Named by the panel runtime: the pushed frame runs the dispatcher's other operations while it waits (as every
        // pushed frame does).
        AllowNestedOperations = 0x2,
    }
}
