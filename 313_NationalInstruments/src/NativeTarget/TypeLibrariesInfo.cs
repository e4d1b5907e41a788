/*
 * Sequential pair of a library count and an array pointer, laid out for native code.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct TypeLibrariesInfo
    {
        internal int NumberOfLibraries;
        internal IntPtr TypeLibraryStructArrayPointer;
    }
}
