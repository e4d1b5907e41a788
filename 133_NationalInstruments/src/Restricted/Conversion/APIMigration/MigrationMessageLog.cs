using System.Collections.Generic;
using NationalInstruments.Core.IO;
using System.IO;

namespace NationalInstruments.Restricted.Conversion.APIMigration
{
    /// <summary>
    /// MigrationMessageLog holds all migration messages generated during the mapping generation
    /// </summary>
    internal class MigrationMessageLog
    {
        /// <summary>
        /// Messages are kept in the order they were logged, and that order is the order in which
        /// they are written out.
        /// </summary>
        private List<MigrationMessage> _migrationMessages;

        /// <summary>
        /// Gets a collection that contains all Migration messages.
        /// </summary>
        public List<MigrationMessage> MigrationMessages
        {
            get
            {
                return _migrationMessages;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MigrationMessageLog"/> class.
        /// </summary>
        public MigrationMessageLog()
        {
            _migrationMessages = new List<MigrationMessage>();
        }

        /// <summary>
        /// Adds the message to the log.
        /// </summary>
        /// <param name="migrationMessage">The migration message need to be logged.</param>
        public void LogMessage(MigrationMessage migrationMessage)
        {
            _migrationMessages.Add(migrationMessage);
        }

        /// <summary>
        /// Write all log messages to output folder 
        /// </summary>
        /// <param name="outputDirectory">Where the messages should be written to.</param>
        public void WriteMigrationMessages(string outputDirectory)
        {
            // An existing MigrationMessages.txt in the output directory is overwritten rather than
            // appended to.
            using (StreamWriter messageLogFile = new StreamWriter(LongPath.Combine(outputDirectory, @"MigrationMessages.txt")))
            {
                foreach (var message in _migrationMessages)
                {
                    // Each line holds three tab-separated fields, and the message type is written
                    // as its enum name through the "G" format.
                    messageLogFile.WriteLine("{0} \t {1} \t '{2}'", message.FileName, message.MessageType.ToString("G"), message.Message);
                }
            }
        }
    }
}
