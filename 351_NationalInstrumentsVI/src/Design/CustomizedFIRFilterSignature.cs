using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CustomizedFIRFilterSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, uint filterType, int taps, double lowCutoff, double highCutoff, double[] initialXConditions, int lengthInitialX, double[] filteredSignal, int lengthFilteredSignal, double[] finalXConditions, int lengthFinalX);
}
