namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    /// <summary>
    /// Defines the sources to configure the Output Vs Reference Mux, Output vs Ground Mux, Reference vs Reference Mux and Reference Vs Ground Mux.
    /// </summary>
    internal enum AwgCalADCDiffAmpMuxSet
    {
        /// <summary>
        /// Differentially connects output positive to output negative.
        /// </summary>
        OutputVsReference = 0,

        /// <summary>
        /// Differentially connects output positive to reference.
        /// </summary>
        OutputVsGround = 1,

        /// <summary>
        /// Differentially connects reference positive to reference negative.
        /// </summary>
        ReferenceVsReference = 2,

        /// <summary>
        /// Differentially connects Reference Positive to ground.
        /// </summary>
        ReferenceVsGround = 3
    }
}
