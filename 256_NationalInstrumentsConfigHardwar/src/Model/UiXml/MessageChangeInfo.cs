namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    /// <summary>
    /// This class keeps track of the default state of a given command that might be modified given some 
    /// view based on parameters that we know don't hold when instantiating the command
    /// </summary>
    internal class MessageChangeInfo : ChangeInfo
    {
        /// <summary>
        /// Gets or sets the default value for IsVisible on the message
        /// </summary>
        /// <value><c>true</c> if the default value for IsVisible on the message; otherwise, <c>false</c>.</value>
        public bool DefaultIsVisible { get; set; }
        /// <summary>
        /// Gets or sets the default value for Severity on the message
        /// </summary>
        /// <value>The default value for Severity on the message</value>
        public MessageSeverity DefaultSeverity { get; set; }
        /// <summary>
        /// Gets or sets the default value for Message on the message
        /// </summary>
        /// <value>The default value for Message on the message</value>
        public string DefaultMessage { get; set; }
        /// <summary>
        /// Gets whether or not the value of IsVisible may have been changed.
        /// </summary>
        public bool IsVisible
        {
            get { return GetValue(ChangeType.Visible, DefaultIsVisible); }
        }
        /// <summary>
        /// Gets the new severity for the command.
        /// </summary>
        public MessageSeverity Severity
        {
            // A severity override is parsed from text each time it is read.
            get { return GetValue(ChangeType.Severity, DefaultSeverity); }
        }
        /// <summary>
        /// Gets the new message for the command.
        /// </summary>
        public string Message
        {
            // The message text is overridden through the Caption change type.
            get { return GetValue(ChangeType.Caption, DefaultMessage); }
        }

        /// <summary>
        /// Saves the that the defaults for the command if they aren't already saved.
        /// </summary>
        public void SaveDefaultsIfNeeded(MessageDefinition message)
        {
            // Only the first call captures defaults, so values changed by earlier rules are never
            // saved as defaults.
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
