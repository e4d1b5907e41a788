using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int NoiseGeneratorUniformMethodSignature(double noiseAmplitude, int seedNumber, double offset, ref bool resetSignal, double samplesPerSecond,int numberOfSamples, double[] signal, out double startTime, out double timeInterval,int lengthSignal);
}
