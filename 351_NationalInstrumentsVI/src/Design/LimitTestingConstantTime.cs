using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int LimitTestingConstantTime(double[] signal, int lengthSignal, double startTime, double timeInterval, double upperLimit, double lowerLimit, int passRegion, ref bool includeUL, ref bool includeLL, double[] testedSignal, int lengthTestedSignal, bool[] testResults, int lenTestResults, out bool passed);
}
