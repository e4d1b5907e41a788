namespace NationalInstruments.Analysis.SignalGeneration
{
    /// <summary>
    /// Instances of classes that implement this interface are used in the signal generation libraries.
    /// </summary>
    /// <example>
    /// Refer to the SquareWaveSignal class.
    /// </example>
    /// <seealso cref="SquareWaveSignal"/>
    public interface ISignal
    {
        /// <summary>
        /// Resets the state of the signal generator.
        /// </summary>
        void Reset();

        /// <summary>
        /// Generate the next numberOfSamples samples of data based on the current
        /// state of the generator.
        /// </summary>
        double[] Generate(double samplingRate, long numberOfSamples);
    }
}
