using System.Collections.Generic;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A message reported about an element: its category, severity and what it says.
    /// </summary>
    public class Message : IMessage
    {
        private static readonly string[] NoArguments = new string[0];

        /// <summary>
        /// Initializes a new message.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="element">The element it is about.</param>
        /// <param name="descriptor">What it says.</param>
        /// <param name="severity">How severe it is.</param>
        public Message(string category, Element element, MessageDescriptor descriptor, MessageSeverity severity)
            : this(element, null, severity, category, descriptor)
        {
        }

        /// <summary>
        /// Initializes a new message reported by <paramref name="reportingElement"/>.
        /// </summary>
        /// <param name="reportingElement">The element the problem was found on.</param>
        /// <param name="severity">How severe it is.</param>
        /// <param name="category">The category.</param>
        /// <param name="descriptor">What it says.</param>
        /// <param name="arguments">The arguments of its text.</param>
        public Message(Element reportingElement, MessageSeverity severity, string category, MessageDescriptor descriptor, params string[] arguments)
            : this(reportingElement, null, severity, category, descriptor, arguments)
        {
        }

        /// <summary>
        /// Initializes a new message reported by <paramref name="reportingElement"/> for the compile of <paramref name="originatingSource"/>.
        /// </summary>
        /// <param name="reportingElement">The element the problem was found on.</param>
        /// <param name="originatingSource">The element whose compile reported it, or null.</param>
        /// <param name="severity">How severe it is.</param>
        /// <param name="category">The category.</param>
        /// <param name="descriptor">What it says.</param>
        /// <param name="arguments">The arguments of its text.</param>
        public Message(Element reportingElement, Element originatingSource, MessageSeverity severity, string category, MessageDescriptor descriptor, params string[] arguments)
        {
            ReportingElement = reportingElement;
            OriginatingSource = originatingSource;
            Severity = severity;
            Category = category;
            Descriptor = descriptor;
            Arguments = arguments ?? NoArguments;
        }

        /// <summary>
        /// Initializes a new message about an element known only by its model reference (it was deleted), anchored on
        /// the envoy of its file.
        /// </summary>
        /// <param name="modelReferenceIdentifier">The model reference of the element the message was made on.</param>
        /// <param name="reportingElementEnvoy">The envoy the message is anchored on.</param>
        /// <param name="originatingSource">The element whose compile reported it, or null.</param>
        /// <param name="severity">How severe it is.</param>
        /// <param name="category">The category.</param>
        /// <param name="descriptor">What it says.</param>
        /// <param name="arguments">The arguments of its text.</param>
        public Message(ModelReferenceIdentifier modelReferenceIdentifier, Envoy reportingElementEnvoy, Element originatingSource, MessageSeverity severity, string category, MessageDescriptor descriptor, params string[] arguments)
            : this(reportingElementEnvoy, originatingSource, severity, category, descriptor, arguments)
        {
            ModelReferenceIdentifier = modelReferenceIdentifier;
        }

        /// <summary>
        /// Initializes a copy of <paramref name="other"/>.
        /// </summary>
        /// <param name="other">The message to copy.</param>
        public Message(Message other)
            : this(other, other.Severity)
        {
        }

        /// <summary>
        /// Initializes a copy of <paramref name="other"/> with another severity.
        /// </summary>
        /// <param name="other">The message to copy.</param>
        /// <param name="severity">The severity of the copy.</param>
        public Message(Message other, MessageSeverity severity)
            : this(other.ReportingElement, other.OriginatingSource, severity, other.Category, other.Descriptor)
        {
            Arguments = other.Arguments;
            ModelReferenceIdentifier = other.ModelReferenceIdentifier;
            OriginatingSourceName = other.OriginatingSourceName;
            OutOfDate = other.OutOfDate;
        }

        /// <summary>Gets the category.</summary>
        public string Category { get; }

        /// <summary>Gets the element the message is about (its reporting element).</summary>
        public Element Element => ReportingElement;

        /// <summary>Gets or sets the element the problem was found on.</summary>
        public Element ReportingElement { get; protected set; }

        /// <summary>Gets or sets the element whose compile reported the message (a build's source), or null.</summary>
        public Element OriginatingSource { get; protected set; }

        /// <summary>Gets the model reference of the element the message was made on, where only that is known.</summary>
        public ModelReferenceIdentifier ModelReferenceIdentifier { get; }

        /// <summary>Gets what the message says.</summary>
        public MessageDescriptor Descriptor { get; }

        /// <summary>Gets how severe the message is.</summary>
        public MessageSeverity Severity { get; }

        /// <summary>Gets the arguments of the message's text.</summary>
        public IReadOnlyList<string> Arguments { get; private set; }

        /// <summary>Gets the text shown: the arguments (the reporter's text), or the descriptor's text where there are none.</summary>
        public string FormattedText => Arguments.Count > 0 ? string.Join(" ", Arguments) : Descriptor?.Text;

        /// <inheritdoc />
        public bool OutOfDate { get; set; }

        /// <summary>Gets or sets the name of the source (a compiler, a tool) that reported the message; null or empty
        /// for the compile of the source file itself.</summary>
        public virtual string OriginatingSourceName { get; set; }

        /// <summary>Gets the element the message points the user at (the element it is about by default).</summary>
        public virtual Element HintElement => ReportingElement;

        /// <summary>Gets the name of the element the message is about, as the message shows it.</summary>
        public virtual string ReportingElementName => ReportingElement?.ToString();

        /// <inheritdoc />
        public override string ToString() => Category + ": " + Descriptor;
    }
}
