namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// This interface is used if a command was used as a logging argument.
    /// This allows the same description to be logging logged from different
    /// places in the user interface.
    /// </summary>
    public interface ICommandUsageObject
    {
        /// <summary>
        /// Gets the command usage data (name of the command).
        /// </summary>
        /// <value>The command usage data.</value>
        string UsageData { get; }

        /// <summary>
        /// Gets the usage frequency.
        /// </summary>
        /// <value>The usage frequency.</value>
        LogMessageFrequency UsageFrequency { get; }

        /// <summary>
        /// Gets the size of the message.
        /// </summary>
        /// <value>The size of the message.</value>
        LogMessageSize UsageSize { get; }
    }
}
