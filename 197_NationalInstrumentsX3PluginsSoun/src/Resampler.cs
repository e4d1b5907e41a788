namespace NationalInstruments.X3.Plugins.SoundEditor
{
    /// <summary>
    /// Resampling is a method of changing the sampling rate of a digital signal
    /// </summary>
    public interface Resampler
    {
        /// <summary>
        /// Resamples audio from a source to a sink using the given sampling factor
        /// </summary>
        /// <param name="source">A delegate for reading a sample</param>
        /// <param name="sink">A delegate for writing a sample out at a desired rate</param>
        /// <param name="factor">Sampling factor, in effect multiplication of the original rate.</param>
        void Resample(SampleSource source, SampleSink sink, double factor);
    }
}
