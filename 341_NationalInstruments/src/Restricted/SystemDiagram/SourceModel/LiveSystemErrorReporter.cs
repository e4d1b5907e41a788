/*
 * Turns error and warning calls from the error detector into messages on system model elements.
 * Each message carries this reporter's category and the translated descriptor text as its
 * argument. Its hint element is the hardware document content given to the constructor.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// The <see cref="ErrorDetector{TElement}"/> provides <see cref="IErrorReporter"/> per element.
    /// </summary>
    internal class LiveSystemErrorReporter : IErrorReporter
    {
        private class LiveSystemErrorMessage : Message
        {
            /// <summary>
            /// systemModelContent is passed to the base constructor in both of its first two
            /// element positions.
            /// </summary>
            public LiveSystemErrorMessage(MessageSeverity severity, string category,
                ISystemModelContent systemModelContent, ISystemDocumentContent systemDocumentContent, MessageDescriptor descriptor, params string[] arguments)
               : base((Element)systemModelContent, (Element)systemModelContent, severity, category, descriptor, arguments)
            {
                // Points the hint at the hardware document content rather than at the element that
                // owns the message.
                HintElement = (Element)systemDocumentContent;
            }

            public override Element HintElement { get; }
        }

        /// <summary>
        /// Shared by every message this reporter creates, so one reporter serves a single piece of
        /// hardware.
        /// </summary>
        private readonly ISystemDocumentContent _hardware;
        private readonly IMessageDescriptorTranslator _messageTranslator;
        private readonly string _category;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hardware">the associated hardware</param>
        /// <param name="messageTranslator">A means of converting messages descriptors into fully localized messages.</param>
        /// <param name="category">A category by which to classify messages.</param>
        public LiveSystemErrorReporter(ISystemDocumentContent hardware, IMessageDescriptorTranslator messageTranslator, string category)
        {
            _hardware = hardware;
            _messageTranslator = messageTranslator;
            _category = category;
        }

        /// <see cref="IErrorReporter.SetErrorOnResource(Element, MessageDescriptor)"/>
        public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
        {
            // The cast to Element throws if the content is not an Element. The message is reported
            // on that same element.
            var message = CreateMessage(MessageSeverity.Error, systemModelContent, messageDescriptor);
            ((Element)systemModelContent).ReportMessage(message);
        }

        /// <see cref="IErrorReporter.SetErrorOnResource(Element, MessageDescriptor, string, object)"/>
        public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, object attributeValue)
        {
            SetErrorOnResource(systemModelContent, messageDescriptor);
        }

        /// <see cref="IErrorReporter.SetWarningOnResource(Element, MessageDescriptor)"/>
        public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
        {
            // The same as the error path except for the Warning severity.
            var message = CreateMessage(MessageSeverity.Warning, systemModelContent, messageDescriptor);
            ((Element)systemModelContent).ReportMessage(message);
        }

        /// <see cref="IErrorReporter.SetWarningOnResource(Element, MessageDescriptor, string, object)"/>
        public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, object attributeValue)
        {
            SetWarningOnResource(systemModelContent, messageDescriptor);
        }

        private LiveSystemErrorMessage CreateMessage(MessageSeverity severity, ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
        {
            // The translated descriptor text becomes the only entry in the message's params
            // arguments.
            return new LiveSystemErrorMessage(severity, _category, systemModelContent, _hardware, messageDescriptor,
                    _messageTranslator.TranslateMessage(messageDescriptor));
        }
    }
}
