/*
 * Sequential-layout mirror of a native method record: four IntPtr fields, a parameter count and a
 * parameter array pointer. Field order and types must match the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct MethodStruct
    {
        internal IntPtr HelpDescription;
        internal IntPtr DataName;
        internal IntPtr ShortName;
        internal IntPtr LongName;
        internal int NumberOfParameters;
        internal IntPtr ParameterStructArrayPointer; // pass this into the ParameterStruct function
    }
}
