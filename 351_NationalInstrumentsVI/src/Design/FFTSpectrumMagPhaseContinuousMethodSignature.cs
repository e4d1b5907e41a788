using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int FFTSpectrumMagPhaseContinuousMethodSignature(double[] signal, int lengthSignal, double startTime,
        double timeInterval, uint windowType, double windowParameter, ref bool decibelOn, ref bool unwrapPhase,
        ref bool convertToDegree, ushort averagingMode, ushort weightingMode, ushort numberOfAverages,
        ref bool restartAveraging, out bool averagingDone, double[] magnitude, int lengthMagnitude,
        out double startFrequency, out double frequencyInterval, double[] phase, int lengthPhase,
        out double averagesCompleted);
}
