using System.Runtime.InteropServices;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A delegate does not change any behaviors, it only allows a strongly typed delegate for Invoke.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    public delegate int HistogramMethodSignature(double[] signal, int lengthSignal, int numberOfBins, double maximumValue, double minimumValue, uint inclusion, int outputRepresentation, double[] histogram, int lengthHistogram, double[] histogramX, int lengthHistogramX, out double actualMaximum, out double actualMinimum, out int actualNumberOfBins, out int samplesOutsideTotal, out int samplesOutsideAbove, out int samplesOutsideBelow);
}
