using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int OnOffControllerSignature(double setPoint, double processVariable, double controllerHysteresis, double minimumOnTime, double minimumOffTime, double timeInterval, ushort action, ref bool reset, out bool output);
}
