using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Where a message came from (the compiler's element it was found on); a reporter derives its own.
    /// </summary>
    public class MessageOriginContainer
    {
    }

    /// <summary>
    /// Moves a message to another element (the one the user can see where the message's own is hidden).
    /// </summary>
    public interface IRedirectMessages
    {
        /// <summary>Places <paramref name="originalMessage"/>'s message on <paramref name="newRecipient"/> instead.</summary>
        /// <param name="originalMessage">The message's creator.</param>
        /// <param name="newRecipient">The element the message goes to.</param>
        /// <param name="newSubpartId">The part of the element it points at, or null.</param>
        void RedirectMessage(MessageCreator originalMessage, Element newRecipient, string newSubpartId);
    }

    /// <summary>
    /// What a reporter found on an element, before it becomes a message: the message is made for the element it is
    /// finally placed on (<see cref="GetMessage"/>), which may differ from the reporting one.
    /// </summary>
    public class MessageCreator
    {
        /// <summary>Initializes the creator.</summary>
        /// <param name="reportingElement">The element the problem was found on.</param>
        /// <param name="originatingSource">The element whose compile reported it (a build's source), or null.</param>
        /// <param name="messageOriginContainer">Where in the reporter it was found, or null.</param>
        /// <param name="severity">How severe it is.</param>
        /// <param name="category">The message's category.</param>
        /// <param name="descriptor">What it says.</param>
        /// <param name="arguments">The arguments of its text.</param>
        public MessageCreator(Element reportingElement, Element originatingSource, MessageOriginContainer messageOriginContainer, MessageSeverity severity, string category, MessageDescriptor descriptor, string[] arguments)
        {
            ReportingElement = reportingElement;
            OriginatingSource = originatingSource;
            MessageOriginContainer = messageOriginContainer;
            Severity = severity;
            Category = category;
            Descriptor = descriptor;
            Arguments = arguments ?? new string[0];
        }

        /// <summary>Gets the element the problem was found on.</summary>
        public Element ReportingElement { get; }

        /// <summary>Gets the element whose compile reported it.</summary>
        public Element OriginatingSource { get; }

        /// <summary>Gets where in the reporter it was found.</summary>
        public MessageOriginContainer MessageOriginContainer { get; }

        /// <summary>Gets how severe it is.</summary>
        public MessageSeverity Severity { get; }

        /// <summary>Gets the message's category.</summary>
        public string Category { get; }

        /// <summary>Gets what it says.</summary>
        public MessageDescriptor Descriptor { get; }

        /// <summary>Gets the arguments of its text.</summary>
        public IReadOnlyList<string> Arguments { get; }

        /// <summary>Makes the message placed on <paramref name="elementOnWhichMessageWillBePlaced"/>.</summary>
        /// <param name="elementOnWhichMessageWillBePlaced">The element.</param>
        /// <returns>The message.</returns>
        public virtual IMessage GetMessage(Element elementOnWhichMessageWillBePlaced)
        {
            return new Message(Category, elementOnWhichMessageWillBePlaced, Descriptor, Severity);
        }
    }

    /// <summary>
    /// A message of a message scope with the creator it was made from.
    /// </summary>
    public sealed class MessageInfo
    {
        /// <summary>Initializes the entry.</summary>
        /// <param name="message">The message.</param>
        /// <param name="creator">What made it, or null.</param>
        public MessageInfo(IMessage message, MessageCreator creator)
        {
            Message = message;
            Creator = creator;
        }

        /// <summary>Gets the message.</summary>
        public IMessage Message { get; }

        /// <summary>Gets what made it.</summary>
        public MessageCreator Creator { get; }

        /// <summary>Gets the message's severity.</summary>
        public MessageSeverity Severity => Message.Severity;
    }

    /// <summary>
    /// The model element a message is placed on, by its source model id, and the part of it (a terminal, a subpart) it
    /// points at.
    /// </summary>
    public sealed class ModelReferenceIdentifier
    {
        /// <summary>Initializes the identifier of an element.</summary>
        /// <param name="sourceModelId">The element's id.</param>
        public ModelReferenceIdentifier(object sourceModelId)
            : this(sourceModelId, null)
        {
        }

        /// <summary>Initializes the identifier of a part of an element.</summary>
        /// <param name="sourceModelId">The element's id.</param>
        /// <param name="subpartId">The part's id, or null.</param>
        public ModelReferenceIdentifier(object sourceModelId, string subpartId)
        {
            SourceModelId = sourceModelId;
            SubpartId = subpartId;
        }

        /// <summary>Gets the element's id.</summary>
        public object SourceModelId { get; }

        /// <summary>Gets the part's id, or null.</summary>
        public string SubpartId { get; }

        /// <summary>Gets whether the identifier names no element (no id).</summary>
        public bool IsEmpty => SourceModelId == null || Equals(SourceModelId, global::NationalInstruments.Core.ContentId.EmptyId);

        /// <summary>Gets the element the identifier names in a definition's identifier dictionary, or null.</summary>
        /// <param name="dictionary">The dictionary (<see cref="Envoys.Envoy.TryGetIdDictionary"/>), or null.</param>
        /// <returns>The element, or null.</returns>
        public Element GetElementByModelReferenceIdentifier(IdentifierDictionary dictionary)
        {
            return SourceModelId is global::NationalInstruments.Core.ContentId id && dictionary != null && dictionary.TryGetValue(id, out var content) ? content : null;
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is ModelReferenceIdentifier other && Equals(SourceModelId, other.SourceModelId) && SubpartId == other.SubpartId;

        /// <inheritdoc />
        public override int GetHashCode() => ((SourceModelId?.GetHashCode() ?? 0) * 397) ^ (SubpartId?.GetHashCode() ?? 0);

        /// <inheritdoc />
        public override string ToString() => SubpartId == null ? SourceModelId + string.Empty : SourceModelId + "/" + SubpartId;
    }
}
