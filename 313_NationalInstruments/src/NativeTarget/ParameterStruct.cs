/*
 * Sequential-layout mirror of one native parameter record, whose field order and sizes must match
 * the native side. Without MarshalAs, Required marshals as a four-byte Win32 BOOL.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct ParameterStruct
    {
        internal IntPtr DataName;
        internal IntPtr ShortName;
        internal IntPtr LongName;
        internal ParameterFlags ParameterFlags;
        internal bool Required;
        internal NationalInstruments.NativeTarget.Runtime.TdrPointer ParameterTdr;
    }
}
