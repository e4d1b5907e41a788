using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.Restricted.LabVIEW.VI.NumericProfiling
{
    /// <summary>
    /// Delegate used for callback to C from C#
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
    public delegate void NumericProfileCallbackReal(int numericDataSetId, int terminalId, Double value, Int32 overflow);

    /// <summary>
    /// Delegate used for callback to C from C# - for complex numbers
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl, BestFitMapping = false, ThrowOnUnmappableChar = true)]
    public delegate void NumericProfileCallbackCmplx(int numericDataSetId, int terminalId, Double valueReal, Double valueImag, Int32 overflowReal, Int32 overflowImag);
}
