using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SharedResourceCollections.Design
{
    /// <summary>
    /// Command content service for the Shared Resource
    /// </summary>
    internal sealed class SharedResourceCommandContentService : CommandContentService
    {
        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Shared resources only get the header and documentation content in the configuration
            // pane.
            SystemDocumentCommands.CreateHeaderAndDocumentationContent(context, content);
        }
    }
}
