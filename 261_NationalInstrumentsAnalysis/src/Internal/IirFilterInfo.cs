/*
 * Mutable struct of filter layout fields; StateLength and BufferWidth are IntPtr, so their width
 * follows process bitness.
 */
using System;

namespace NationalInstruments.Analysis.Internal
{
    internal struct IirFilterInfo
    {
        public int Order;
        public int SectionCount;
        public int Type;
        public IntPtr StateLength;
        public int Flags;
        public IntPtr BufferWidth;
    }
}
