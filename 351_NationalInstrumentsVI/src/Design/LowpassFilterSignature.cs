using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LowpassFilterSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, double cutoff, int order, ref bool reset, double[] filteredSignal, int lengthFilteredSignal);
}
