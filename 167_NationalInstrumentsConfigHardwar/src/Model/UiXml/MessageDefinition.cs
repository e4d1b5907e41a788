namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A message in the system.
    /// </summary>
    public class MessageDefinition : DefinitionBase
    {
        /// <summary>
        /// Gets the message.
        /// </summary>
        public string Message { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether this instance is visible.
        /// </summary>
        public bool IsVisible { get; internal set; }

        /// <summary>
        /// Gets the severity of the message.
        /// </summary>
        public MessageSeverity Severity { get; internal set; }
    }
}
