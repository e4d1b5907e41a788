using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int BandpassFilterSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, double lowCutoff, double highCutoff, int order, ref bool reset, double[] filteredSignal, int lengthFilteredSignal);
}
