using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int PIDContinuousSignature(byte gainsPattern, double setPoint, double processVariable, double pidGainsProportional, double pidGainsIntegral, double pidGainsDerivative, double pidGainsFilterCoefficient, double outputRangeHigh, double outputRangeLow, ref bool reset, ref bool manual, double manualInput, double feedForwardInput, double timeInterval, double setPointWeightingProportional, double setPointWeightingDerivative, out double output, out double error, out double actionsProportional, out double actionsIntegral, out double actionsDerivative);
}
