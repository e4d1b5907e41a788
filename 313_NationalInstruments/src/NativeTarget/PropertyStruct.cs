/*
 * Sequential-layout mirror of a native property record. ReadWritePolicy takes two bytes because
 * its enum is ushort-backed, so padding comes before the int Flags field.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct PropertyStruct
    {
        internal IntPtr HelpDescription;
        internal IntPtr DataName;
        internal IntPtr ShortName;
        internal IntPtr LongName;
        internal PropertyAccessPolicy ReadWritePolicy;
        internal int Flags;
        internal NationalInstruments.NativeTarget.Runtime.TdrPointer PropertyTdr;
    }
}
