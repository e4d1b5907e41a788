using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int OnOffPlantSignature(ushort action, ref bool onOffInput, double initialState, ref bool reinitialize, double timeInterval, out double output);
}
