using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int AmplitudeMeasurementsACDCAndRMSBasicContinuousSignature(double[] signal, int lengthSignal,
        double startTime, double timeInterval, ushort averaging, ushort window, ref bool reset,
        out double ACValue, out double DCValue, out double RMSValue);
}
