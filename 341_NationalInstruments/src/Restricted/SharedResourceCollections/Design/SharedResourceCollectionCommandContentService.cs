using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    /// <summary>
    /// Command content service for the Shared Resource Collection
    /// </summary>
    internal sealed class SharedResourceCollectionCommandContentService : CommandContentService
    {
        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Collections get the same minimal pane as single shared resources.
            SystemDocumentCommands.CreateHeaderAndDocumentationContent(context, content);
        }
    }
}
