using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int AmplitudeMeasurementsACDCAndRMSSingleShotSignature(double[] signal, int lengthSignal,
            double startTime, double timeInterval, out double DCValue, out double ACValue, out double RMSValue);
}
