/*
 * Fills the configuration pane for a connector with command content. The only content it adds is
 * the header and documentation section that SystemDocumentCommands builds from the given context
 * and content.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Command Content Service for connectors.
    /// </summary>
    internal sealed class ConnectorCommandContentService : CommandContentService
    {
        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(
            ICommandPresentationContext context,
            ISystemModelContent content)
        {
            SystemDocumentCommands.CreateHeaderAndDocumentationContent(context, content);
        }
    }
}
