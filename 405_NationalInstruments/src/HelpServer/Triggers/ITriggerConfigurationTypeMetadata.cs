namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Defines the metadata for a trigger configuration type.
    /// </summary>
    public interface ITriggerConfigurationTypeMetadata
    {
        /// <summary>
        /// Gets the trigger name.
        /// </summary>
        string TriggerName { get; }
    }
}
