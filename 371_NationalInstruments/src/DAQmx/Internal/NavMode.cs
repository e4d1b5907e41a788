namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the navigation mode.
    /// </summary>
    internal enum NavMode
    {
        /// <summary>
        /// The codes are consecutive driver values. An uninitialized field holds zero, which
        /// matches no member.
        /// </summary>
        Mobile = 15989,
        StationaryWithSurvey = 15990,
        StationaryWithPresetLocation = 15991
    }
}
