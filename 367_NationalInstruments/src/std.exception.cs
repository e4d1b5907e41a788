/*
 * Declares a native struct fixed at 16 bytes, holding an IntPtr _What and an int _DoFree.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct __std_exception_data
{
    public IntPtr _What;
    public int _DoFree;
}
