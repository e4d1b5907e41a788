/*
 * An IErrorReporter that reports errors and warnings on system model content under one fixed
 * category. Each descriptor is translated into the message's arguments. Every message's hint
 * element is the hardware document content given at construction, not one derived from the
 * content. The overloads that take an attribute name and value ignore both and report the same
 * message as the plain ones.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class SystemExplorerErrorReporter : IErrorReporter
    {
        private readonly IMessageDescriptorTranslator _messageTranslator;
        /// <summary>
        /// Becomes the hint element of every message this reporter creates.
        /// </summary>
        private readonly ISystemDocumentContent _hardware;
        private readonly string _category;

        public SystemExplorerErrorReporter(
            ISystemDocumentContent hardware,
            IMessageDescriptorTranslator messageTranslator,
            string category)
        {
            _hardware = hardware;
            _messageTranslator = messageTranslator;
            _category = category;
        }

        public void SetErrorOnResource(ISystemModelContent systemModelContent,
            MessageDescriptor messageDescriptor)
        {
            // The message is reported on the content itself, which must be an Element or the cast
            // throws.
            var message = CreateMessage(MessageSeverity.Error, systemModelContent, messageDescriptor);
            ((Element)systemModelContent).ReportMessage(message);
        }

        public void SetErrorOnResource(ISystemModelContent systemModelContent,
            MessageDescriptor messageDescriptor, string attributeName, object attributeValue)
        {
            // The attribute name and value are dropped; only the descriptor is reported.
            SetErrorOnResource(systemModelContent, messageDescriptor);
        }

        public void SetWarningOnResource(ISystemModelContent systemModelContent,
            MessageDescriptor messageDescriptor)
        {
            var message = CreateMessage(MessageSeverity.Warning, systemModelContent, messageDescriptor);
            ((Element)systemModelContent).ReportMessage(message);
        }

        public void SetWarningOnResource(ISystemModelContent systemModelContent,
            MessageDescriptor messageDescriptor, string attributeName, object attributeValue)
        {
            SetWarningOnResource(systemModelContent, messageDescriptor);
        }

        private SystemExplorerErrorMessage CreateMessage(MessageSeverity severity,
            ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor)
        {
            // The translated descriptor text is passed as the message's arguments.
            return new SystemExplorerErrorMessage(severity, _category, systemModelContent, _hardware,
                messageDescriptor, _messageTranslator.TranslateMessage(messageDescriptor));
        }

        // Overridden because the hint element hierarchy does not currently work since there are no system model content elements
        private class SystemExplorerErrorMessage : Message
        {
            public SystemExplorerErrorMessage(MessageSeverity severity, string category,
                ISystemModelContent systemModelContent, ISystemDocumentContent systemDocumentContent,
                MessageDescriptor descriptor, params string[] arguments)
                : base((Element)systemModelContent, (Element)systemModelContent, severity, category, descriptor, arguments)
            {
                // The hint element is the hardware document content rather than the message's
                // element, and it is null if the reporter was built with null hardware.
                HintElement = (Element)systemDocumentContent;
            }

            public override Element HintElement { get; }
        }
    }
}
