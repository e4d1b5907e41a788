/*
 * Option bits combined with bitwise OR; None, zero, selects no option.
 */
using System;

namespace NationalInstruments.Core
{
    [Flags]
    public enum UnwrappedActivityOptions
    {
        None = 0x0,
        UpdateAlways = 0x1,
        DontSetSynchronizationContext = 0x2,
    }
}
