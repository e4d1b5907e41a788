/*
 * Bit flags for VIs; the two masks are separate bits and can be combined.
 */
using System;

namespace NationalInstruments.NativeTarget.Compiler
{
    [Flags]
    public enum VIFlags : int
    {
        ParallelVIMask = 0x20,
        VIPooledReentrantMask = 0x80
    }
}
