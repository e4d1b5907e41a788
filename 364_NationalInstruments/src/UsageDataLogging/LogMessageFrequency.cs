namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Frequency with which the message is usually logged.
    /// Used to optionally prevent high volume or repeated messages from being logged.
    /// </summary>
    public enum LogMessageFrequency
    {
        /// <summary>
        /// Non-repeating frequency
        /// </summary>
        OncePerSession,
        /// <summary>
        /// Low frequency
        /// </summary>
        LowFrequency,
        /// <summary>
        /// medium frequency
        /// </summary>
        MediumFrequency,
        /// <summary>
        /// high frequency
        /// </summary>
        HighFrequency,
        /// <summary>
        /// High frequency e.g., mouse and keyboard events
        /// </summary>
        KeyboardMouseEvents,
        /// <summary>
        /// At most twice a day
        /// </summary>
        TwicePerDay,
        /// <summary>
        /// The standard frequency of a summary logged once per project session
        /// </summary>
        Standard,

        // Named by the component editor's usage logging: a message logged often.
        Often = HighFrequency,

        // Named by the VI panel layout's usage logging: summaries logged when the application closes,
        // and a message logged as soon as it happens.
        ApplicationCloseDag = Standard + 1,
        Immediate = Standard + 2,
    }
}
