using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int OrderEstimationSignature(double samplingFrequency, uint filterType, double lowerPassFrequency, double lowerStopFrequency, double higherPassFrequency, double higherStopFrequency, out int estimatedOrder);
}
