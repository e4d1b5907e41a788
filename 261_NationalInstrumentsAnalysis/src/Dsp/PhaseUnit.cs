namespace NationalInstruments.Analysis.Dsp
{
    /// <summary>
    /// Specifies the units of the input and output phase.
    /// </summary>
    public enum PhaseUnit
    {
        /// <summary>
        /// Input in radians, output in radians.
        /// </summary>
        RadianInRadianOut = 0,

        /// <summary>
        /// Input in radians, output in degrees.
        /// </summary>
        RadianInDegreeOut = 1,

        /// <summary>
        /// Input in degrees, output in degrees.
        /// </summary>
        DegreeInDegreeOut = 2,

        /// <summary>
        /// Input in degrees, output in radians.
        /// </summary>
        DegreeInRadianOut = 3
    }
}
