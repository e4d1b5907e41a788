namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Common data dictionary keys for use with LogMessage.
    /// </summary>
    /// <remarks>These keys have unusual, long names to help reduce risk of a collision with other keys.</remarks>
    public static class LogMessageKeys
    {
        /// <summary>Object indicating the expected message frequency.</summary>
        /// <remarks>Object of type LogMessageFrequency</remarks>
        public const string MessageFrequencyKey = "NationalInstruments.UsageDataLogging.LogMessageKeys.MessageFrequencyKey";

        /// <summary>Object indicating the expected size of the message..</summary>
        /// <remarks>Object of type LogMessageSize</remarks>
        public const string MessageSizeKey = "NationalInstruments.UsageDataLogging.LogMessageKeys.MessageSizeKey";

        /// <summary>Unique identifier of the usage message of a handled command action.</summary>
        public const string ActionCommandActionHandledEvent = "NationalInstruments.UsageDataLogging.LogMessageKeys.ActionCommandActionHandledEvent";

        /// <summary>Unique identifier of the usage message of an executed command.</summary>
        public const string CommandExecutedEvent = "NationalInstruments.UsageDataLogging.LogMessageKeys.CommandExecutedEvent";

        /// <summary>The event a user action is logged under (<see cref="UserActionUsageEvent.LogUserAction"/>).</summary>
        public const string UserActionEvent = "NationalInstruments.UsageDataLogging.LogMessageKeys.UserActionEvent";
    }
}
