using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int PolynomialFitMethodSignature(double[] signal, int lengthSignal, double startTime, double timeInterval, double[] weight, int lengthWeight, double tolerance, int order, ushort algorithm, ushort method, int[] constraintOrder, int lengthConstraintOrder, double[] constraintCoefficient, int lengthConstraintCoefficient, double[] bestFit, int lengthBestFit, double[] coefficients, int lengthCoefficients, out double residue);
}
