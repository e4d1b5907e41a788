using System.Runtime.InteropServices;

// Written new (no part held them): the internal types of the native calls that the tree names but declares nowhere.
// The enums that no caller passes (they appear only in NianlysNative's signatures) hold no members; the values of
// SignalComponentKind are chosen (the tree gives none): the names of each row below select the same part of a signal.
namespace NationalInstruments.Analysis.Internal
{
    /// <summary>
    /// Selects which part of a signal a tone measurement returns.
    /// </summary>
    internal enum SignalComponentKind
    {
        Input = 0,
        Detected = 1,
        Residual = 2,
        ToneInput = Input,
        ToneOutput = Detected,
        ToneResidual = Residual,
        AllTones = Input,
        DetectedTones = Detected,
        ResidualTones = Residual
    }

    /// <summary>
    /// The design of a narrowband FIR filter that the native engine fills and the filtering calls read back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct AnalysisParams
    {
        internal int numberOfCoefficients;
        internal int offsetStep;
        internal int polyphaseLength;
    }

    /// <summary>
    /// The model function handed to the native nonlinear fit; it is called back with the coefficients.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.StdCall)]
    internal delegate double BestFitSpec(double dependentVariable,
        [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)] double[] parameters, int numberOfParameters);

    internal enum SizeSpec { }

    internal enum SizeOption { }

    internal enum ReorderMechanism { }

    internal enum BalanceMethod { }

    internal enum EigenVectorSide { }

    internal enum QRAlgorithm { }

    internal enum EigenMatrixType { }
}
