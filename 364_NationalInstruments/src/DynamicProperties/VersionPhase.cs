namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// The release phase of a version.
    /// </summary>
    public enum VersionPhase
    {
        /// <summary>
        /// Values rise from Development (0) to Final (3), so phases can be compared numerically.
        /// </summary>
        Development = 0,
        Alpha = 1,
        Beta = 2,
        Final = 3,
    }
}
