using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int MultipleToneMeasurementsMethodSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, double threshold, int maxNumberOfTones, int sorting, uint exportMode, double[] amplitude, int lengthAmplitude, double[] frequency, int lengthFrequency, double[] phase, int lengthPhase, out int actualNumberOfTones, double[] exportedWaveform, int lengthExportedWaveform, double[] exportedSpectrum, int lengthExportedSpectrum, out double startFrequency, out double frequencyResolution);
}
