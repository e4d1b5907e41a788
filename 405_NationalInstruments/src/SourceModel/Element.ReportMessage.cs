namespace NationalInstruments.SourceModel
{
    // Written new: an element reports a message about itself (309's data items override it to redirect messages to
    // their bound control or accessor): the creator's message is placed on the element in its message scope.
    public abstract partial class Element
    {
        /// <summary>Places the message of a creator on this element, in its message scope.</summary>
        /// <param name="message">The creator of the message.</param>
        /// <param name="subpartId">The part of the element the message points at, or null.</param>
        public virtual void ReportMessage(MessageCreator message, string subpartId)
        {
            MessageScope?.AllMessages.Add(this, message.GetMessage(this));
        }

        /// <summary>Places a message on this element, in its message scope (341's file services report theirs so).</summary>
        /// <param name="message">The message.</param>
        /// <param name="subpartId">The part of the element the message points at, or null.</param>
        public void ReportMessage(Message message, string subpartId)
        {
            MessageScope?.AllMessages.Add(this, message);
        }

        /// <summary>Places a message about the whole element on it, in its message scope (351's type reflection reports
        /// its errors so).</summary>
        /// <param name="message">The message.</param>
        public void ReportMessage(Message message) => ReportMessage(message, null);

        /// <summary>
        /// Reports a message about this element, placed on it in its message scope (an envoy's: its file's; nothing is
        /// reported while there is no scope). Moved up from Envoy: 351's and 381's profiling and fixed-point hints report on
        /// a definition and a terminal.
        /// </summary>
        /// <param name="severity">How severe it is.</param>
        /// <param name="category">Its category.</param>
        /// <param name="originatingSource">The element whose compile reported it (a build's source), or null.</param>
        /// <param name="descriptor">What it says.</param>
        /// <param name="arguments">The arguments of its text.</param>
        public void ReportMessage(MessageSeverity severity, string category, Element originatingSource, MessageDescriptor descriptor, params string[] arguments)
        {
            MessageScope?.AllMessages.Add(this, new Message(this, originatingSource, severity, category, descriptor, arguments));
        }
    }
}
