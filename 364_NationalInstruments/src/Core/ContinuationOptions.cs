/*
 * Bit flags for continuation behavior, where None is zero and ForceYield is one bit.
 */
using System;

namespace NationalInstruments.Core
{
    [Flags]
    public enum ContinuationOptions
    {
        None = 0,
        ForceYield = 1,
    }
}
