using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    /// <summary>
    /// An IMessageLog which simply adds messages to a list.
    /// Messages can be accessed via the Messages IEnumerable.
    /// </summary>
    public class SimpleMessageLog : IMessageLog
    {
        /// <summary>
        /// Messages are kept in insertion order, and duplicates are kept.
        /// </summary>
        private readonly List<ConversionMessage> _messages = new List<ConversionMessage>();

        /// <summary>Creates a new instance of the SimpleMessageLog class.</summary>
        public SimpleMessageLog()
        {
        }

        /// <summary>
        /// Gets a list of ConversionMessages added with LogMessage.
        /// </summary>
        public IEnumerable<ConversionMessage> Messages
        {
            get
            {
                // This returns the live list. The caller sees later additions, and enumerating
                // while LogMessage runs will throw.
                return _messages;
            }
        }

        /// <summary>
        /// Adds the message to the list of reported messages.
        /// </summary>
        /// <remarks>
        /// Implemented from IMessageLog
        /// </remarks>
        /// <param name="conversionMessage">Information about the issue encountered during conversion.</param>
        public void LogMessage(ConversionMessage conversionMessage)
        {
            // There is no filtering, deduplication or null check: every call appends.
            _messages.Add(conversionMessage);
        }
    }
}
