namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// A class that contains information on any changes to a MessageViewModel.
    /// </summary>
    internal class MessageChangeInfo : ChangeInfo
    {
        /// <summary>
        /// Gets or sets the default visibility for the modified message.
        /// </summary>
        public bool DefaultIsVisible { get; set; }

        /// <summary>
        /// Gets or sets the default severity for the modified message.
        /// </summary>
        public MessageSeverity DefaultSeverity { get; set; }

        /// <summary>
        /// Gets or sets the default message for the modified message.
        /// </summary>
        public string DefaultMessage { get; set; }

        /// <summary>
        /// Gets the visibility override for the modified message.
        /// </summary>
        public bool IsVisible
        {
            // Without a Visible override, the message's original visibility is restored.
            get { return GetValue(ChangeType.Visible, DefaultIsVisible); }
        }

        /// <summary>
        /// Gets the severity override for the modified message.
        /// </summary>
        public MessageSeverity Severity
        {
            get { return GetValue(ChangeType.Severity, DefaultSeverity); }
        }

        /// <summary>
        /// Gets the message override for the modified message.
        /// </summary>
        public string Message
        {
            // The message text is overridden through the Caption change type. There is no separate
            // message change type.
            get { return GetValue(ChangeType.Caption, DefaultMessage); }
        }

        /// <summary>
        /// Saves the default values if it have not yet been saved.
        /// </summary>
        /// <param name="message">The message to save the defaults from.</param>
        public void SaveDefaultsIfNeeded(MessageDefinition message)
        {
            // The original definition values are captured only once, and later refreshes fall back
            // to them.
            if (!DefaultValuesSet)
            {
                DefaultIsVisible = message.IsVisible;
                DefaultSeverity = message.Severity;
                DefaultMessage = message.Message;
                DefaultValuesSet = true;
            }
        }
    }
}
