namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Defines a type of trigger configuration.
    /// </summary>
    public interface ITriggerConfigurationType
    {
        /// <summary>
        /// Gets the trigger display name.
        /// </summary>
        string TriggerDisplayName { get; }

        /// <summary>
        /// Creates the trigger configuration user interface.
        /// </summary>
        /// <returns>A new trigger configuration.</returns>
        ITriggerConfiguration CreateTriggerConfigurationUI();
    }
}
