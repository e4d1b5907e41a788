using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LinearFitMethodSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, double[] weight, int lengthWeight, double tolerance, ushort method, double slopeMin, double slopeMax, double interceptMin, double interceptMax, double[] bestFit, int lengthBestFit, out double slope, out double intercept, out double residue);
}
