using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int PIDPlantSignature(double input, ref bool reinitialize, double timeInterval, double staticGain, double lag, double delay, double load, double initialState, ref bool integrator, out double output);
}
