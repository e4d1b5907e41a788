/*
 * Turns system model content into system document content for documentation nodes by passing it to
 * DocumentationNode.CreateDocumentationNode.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    public class DocumentationNodeContentService : SystemHardwareContentService
    {
        /// <summary>
        /// Returns whatever the factory creates, with no checks of its own on the input.
        /// </summary>
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            return DocumentationNode.CreateDocumentationNode(systemModelContent);
        }
    }
}
