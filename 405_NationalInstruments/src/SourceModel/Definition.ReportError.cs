using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    // Written new (309's type definitions report their errors through it, for ITypeDefinition.ReportError; 341's system
    // design definition reports its catalog builder's errors): a definition reports an error about itself, found by one
    // of its elements, into the messages of its file.
    public abstract partial class Definition
    {
        /// <summary>
        /// Reports an error on the definition: the message is made on the definition, names the element that found the
        /// problem, and joins the messages of the definition's file (when it is in one).
        /// </summary>
        /// <param name="category">The category of the error.</param>
        /// <param name="originatingSource">The element the error comes from, or null.</param>
        /// <param name="descriptor">What is reported.</param>
        /// <param name="arguments">The arguments of the descriptor's text.</param>
        /// <returns>The message.</returns>
        public Message ReportError(string category, Element originatingSource, MessageDescriptor descriptor, params string[] arguments)
        {
            var message = new Message(this, originatingSource, MessageSeverity.Error, category, descriptor, arguments);
            File?.AddMessage(message);
            return message;
        }
    }
}
