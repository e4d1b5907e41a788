using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// This system command content service emits CreateConfigurationPaneCommand for Documentation when a command is created.
    /// </summary>
    public sealed class SystemDocumentCommandContentService : CommandContentService
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Every configuration pane built for system content gets the header and documentation
            // section, whatever the content is.
            SystemDocumentCommands.CreateHeaderAndDocumentationContent(context, content);
        }
    }
}
