using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int CustomizedIIRFilterSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, uint filterType, int order, double lowCutoff, double highCutoff, double[] initialXConditions, int lengthInitialX, double[] initialYConditions, int lengthInitialY, double[] filteredSignal, int lengthFilteredSignal, double[] finalXConditions, int lengthFinalX, double[] finalYConditions, int lengthFinalY);
}
