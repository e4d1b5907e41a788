using System.Collections.Generic;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// What a parse gave: the root element read and the messages reported.
    /// </summary>
    public class ModelParserResult
    {
        /// <summary>Gets or sets the root element read, or null when the content was skipped.</summary>
        public Element RootElement { get; set; }

        /// <summary>Gets the messages reported.</summary>
        public IList<Message> Messages { get; } = new List<Message>();

        /// <summary>
        /// Takes in the messages of another result.
        /// </summary>
        /// <param name="other">The other result.</param>
        public void Merge(ModelParserResult other)
        {
            foreach (var message in other.Messages)
            {
                Messages.Add(message);
            }
        }
    }
}
