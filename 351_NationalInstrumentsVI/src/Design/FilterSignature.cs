using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int FilterSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, ushort filterType, double lowCutoff, double highCutoff, int order, ref bool reset, double[] phase, int lengthPhase, out double startFrequencyPhase, out double frequencyIntervalPhase, double[] magnitude, int lengthMagnitude, out double startFrequencyMagnitude, out double frequencyIntervalMagnitude);
}
