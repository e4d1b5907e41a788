namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A message reported about an element: its category, severity and what it says.
    /// </summary>
    public class Message : IMessage
    {
        /// <summary>
        /// Initializes a new message.
        /// </summary>
        /// <param name="category">The category.</param>
        /// <param name="element">The element it is about.</param>
        /// <param name="descriptor">What it says.</param>
        /// <param name="severity">How severe it is.</param>
        public Message(string category, Element element, MessageDescriptor descriptor, MessageSeverity severity)
        {
            Category = category;
            Element = element;
            Descriptor = descriptor;
            Severity = severity;
        }

        /// <summary>Gets the category.</summary>
        public string Category { get; }

        /// <summary>Gets the element the message is about.</summary>
        public Element Element { get; }

        /// <summary>Gets what the message says.</summary>
        public MessageDescriptor Descriptor { get; }

        /// <summary>Gets how severe the message is.</summary>
        public MessageSeverity Severity { get; }

        /// <summary>Gets or sets the name of the source (a compiler, a tool) that reported the message; null or empty
        /// for the compile of the source file itself.</summary>
        public virtual string OriginatingSourceName { get; set; }

        /// <summary>Gets the element the message points the user at (the element it is about by default).</summary>
        public virtual Element HintElement => Element;

        /// <summary>Gets the name of the element the message is about, as the message shows it.</summary>
        public virtual string ReportingElementName => Element?.ToString();

        /// <inheritdoc />
        public override string ToString() => Category + ": " + Descriptor;
    }
}
