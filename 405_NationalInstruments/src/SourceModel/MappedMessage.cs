using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A message reported on another element than the one it came from (written new from its callers: the system
    /// diagram's compiler messages, shown on the proxies of the compiled elements, and the front panel's XAML errors, shown
    /// on the generated element). It says what the original says; the element it is mapped to reports it.
    /// </summary>
    public class MappedMessage : IMessage
    {
        /// <summary>
        /// Maps <paramref name="input"/> onto <paramref name="mappedTo"/>.
        /// </summary>
        public MappedMessage(IMessage input, Element mappedTo)
        {
            OriginalMessage = input;
            ReportingElement = mappedTo;
        }

        /// <summary>Gets the message that is mapped.</summary>
        public IMessage OriginalMessage { get; }

        /// <inheritdoc />
        public string Category => OriginalMessage.Category;

        /// <inheritdoc />
        public MessageDescriptor Descriptor => OriginalMessage.Descriptor;

        /// <inheritdoc />
        public MessageSeverity Severity => OriginalMessage.Severity;

        /// <summary>Gets the element the message is mapped to.</summary>
        public Element ReportingElement { get; }

        /// <summary>Gets where the original message came from: its originating source, else the element that reported it.</summary>
        public Element OriginatingSource => OriginalMessage.OriginatingSource ?? OriginalMessage.ReportingElement;

        /// <inheritdoc />
        public virtual Element HintElement => ReportingElement;

        /// <inheritdoc />
        public virtual string OriginatingSourceName => OriginalMessage.OriginatingSourceName;

        /// <inheritdoc />
        public IReadOnlyList<string> Arguments => OriginalMessage.Arguments;

        /// <inheritdoc />
        public string FormattedText => OriginalMessage.FormattedText;

        /// <inheritdoc />
        public bool OutOfDate
        {
            get { return OriginalMessage.OutOfDate; }
            set { OriginalMessage.OutOfDate = value; }
        }
    }
}
