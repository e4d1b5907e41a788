using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Builders.SystemDiagram
{
    // Written new (declared in no part; ComponentProcessServiceBuilder registers it for ComponentKind): the configuration
    // pane content of a component process, as the other process kinds' services give theirs.

    /// <summary>
    /// Command content service for an application or library component process on the system diagram.
    /// </summary>
    internal sealed class ComponentProcessCommandContentService : CommandContentService
    {
        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            SystemDocumentCommands.CreateHeaderAndDocumentationContent(context, content);
        }
    }
}
