/*
 * Supplies a documentation node as the diagram content for a given system model item by passing
 * the item to DocumentationNode.CreateDocumentationNode.
 */
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class DocumentationNodeContentService : SystemHardwareContentService
    {
        public override ISystemDocumentContent CreateContent(ISystemModelContent systemModelContent)
        {
            return DocumentationNode.CreateDocumentationNode(systemModelContent);
        }
    }
}
