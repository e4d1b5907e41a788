using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Compiler
{
    /// <summary>
    /// Maps messages to system diagram document elements as opposed
    /// to the full SourceModel.
    /// </summary>
    internal class ResourceToDocumentMessageMapper : IMessageMapper
    {
        private readonly ISystemDocumentContentManager _contentManager;

        public ResourceToDocumentMessageMapper(ISystemDocumentContentManager contentManager)
        {
            _contentManager = contentManager;
        }

        public IEnumerable<IMessage> MapMessage(IMessage input)
        {
            var newMessages = new List<IMessage>();
            // Only system model content is mapped to document copies; other messages pass through
            // unchanged.
            if (input.ReportingElement is ISystemModelContent)
            {
                // If the IMessage references a SystemModelContentBase, create a new IMessage for each copy of it that appears in the document by using a proxy
                // target. Otherwise ignore the input message as it isn't relevant to the user's specific document.
                newMessages.AddRange(GetAllDocumentModelElements(input.ReportingElement as ISystemModelContent).Select(proxyTarget => new SystemDiagramCompilerErrorMessage(input, proxyTarget)));
            }

            // The original message is kept when no document element was found, so messages are
            // never dropped.
            if (newMessages.Count == 0)
            {
                newMessages.Add(input);
            }

            return newMessages;
        }

        private IEnumerable<Element> GetAllDocumentModelElements(ISystemModelContent element)
        {
            // For SystemDiagram, just get the first instance of a channel in the wiring diagram
            if (_contentManager is SystemDesignDefinition diagram && element is IChannel channel)
            {
                // First throws if the channel has no cable wire in the root diagram.
                return diagram.RootDiagram.Components.OfType<CableWire>()
                    .First(wire => wire.Channel == channel)
                    .ToEnumerable();
            }

            var documentElements = new List<Element>();

            // Find the first parent element in the document manager, since they may not be as consistent as the source model from
            // root to child. We can't always match up parents on instance handles, since the SourceModel instance handles get new
            // garbage-collected instance handles.
            foreach (var parentElement in element.SelfAndAncestorContent)
            {
                if (_contentManager.TryGetSystemDocumentContent(parentElement, out var documentElement))
                {
                    documentElements.AddRange(documentElement.Select(x => x as Element));
                }

                // Stop at the first found parent element.
                if (documentElements.Count > 0)
                {
                    break;
                }
            }

            return documentElements;
        }
    }
}
