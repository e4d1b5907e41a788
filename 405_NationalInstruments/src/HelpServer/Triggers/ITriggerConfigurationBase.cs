namespace NationalInstruments.HelpServer.Triggers
{
    /// <summary>
    /// Defines the members shared by all trigger configurations.
    /// </summary>
    public interface ITriggerConfigurationBase
    {
        /// <summary>
        /// Gets the operation performed by the trigger.
        /// </summary>
        string TriggerOperation { get; }

        /// <summary>
        /// Gets the text displayed on the trigger button.
        /// </summary>
        string ButtonDisplayText { get; }

        /// <summary>
        /// Gets the CSS class name used for the trigger.
        /// </summary>
        string TriggerCssClassName { get; }
    }
}
