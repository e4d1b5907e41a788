namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// The Task interface acquisition types (FINITE, CONTINUOUS, etc.)
    /// </summary>
    internal enum AcquisitionType
    {
        /// <summary>
        /// Generic is the first value and so the default.
        /// </summary>
        Generic,
        FiniteInput,
        FiniteOutput,
        ContinuousInput,
        ContinuousOutput,
        RegenerativeOutput
    }
}
