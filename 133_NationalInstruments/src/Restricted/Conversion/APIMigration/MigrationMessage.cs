namespace NationalInstruments.Restricted.Conversion.APIMigration
{
    /// <summary>
    /// A migration message consists of 1. the file which triggered this message, a message type and a message content
    /// </summary>
    internal class MigrationMessage
    {
        /// <summary>
        /// Gets or sets the file name which triggers the migration warning message
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the type of this warning message
        /// </summary>
        public MigrationMessageType MessageType { get; set; }

        /// <summary>
        /// Gets or sets the contents of this warning message
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Migration Message Constructor
        /// </summary>
        /// <param name="fileName">The file name which triggers the warning message</param>
        /// <param name="messageType">The type of this warning message</param>
        /// <param name="message">The contents of this warning message</param>
        public MigrationMessage(string fileName, MigrationMessageType messageType, string message)
        {
            // The values are stored exactly as passed in; null is not checked for here.
            FileName = fileName;
            MessageType = messageType;
            Message = message;
        }
    }
}
