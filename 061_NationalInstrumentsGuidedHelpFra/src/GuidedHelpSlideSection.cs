namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Enum for the types of slide sections.
    /// </summary>
    public enum GuidedHelpSlideSection
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Programming.
        /// </summary>
        Programming = 1,

        /// <summary>
        /// Datalogger.
        /// </summary>
        Datalogger = 2
    }
}
