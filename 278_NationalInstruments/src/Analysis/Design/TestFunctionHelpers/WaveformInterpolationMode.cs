// Written new: declared in no part. The resample test panel imports this namespace and names the mode it passes to the
// native resampler when the panel's interpolation mode input is unwired; Linear is the one member any file names, and no
// file gives its number (it is not persisted; the native library that reads it is absent here).
namespace NationalInstruments.Analysis.Design.TestFunctionHelpers
{
    /// <summary>
    /// The interpolation the resampler uses between the samples of a waveform.
    /// </summary>
    public enum WaveformInterpolationMode
    {
        /// <summary>Linear interpolation between neighbouring samples.</summary>
        Linear
    }
}
