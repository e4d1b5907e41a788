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
    }
}
