namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Defines the option of an AWG calibration ADC channel mux source.
    /// </summary>
    internal enum AwgCalADCChanMux
    {
        /// <summary>
        /// Disables debug channel 0.
        /// </summary>
        k0 = 0,

        /// <summary>
        /// Enables debug channel 0.
        /// </summary>
        k1 = 1
    }
}
