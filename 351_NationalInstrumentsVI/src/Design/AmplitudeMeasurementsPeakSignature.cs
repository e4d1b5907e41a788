using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int AmplitudeMeasurementsPeakSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, out double maxPeek, out double minPeek, out double peekToPeek);
}
