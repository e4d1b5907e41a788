/*
 * Fills the configuration pane for connectors with only the shared header and documentation
 * content for the given system model content; nothing else is added.
 */
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  internal sealed class ConnectorCommandContentService : CommandContentService
  {
    protected override void CreateConfigurationPaneCommandContentCore(
      ICommandPresentationContext context,
      ISystemModelContent content)
    {
      SystemDocumentCommandContentUtilities.CreateHeaderAndDocumentationContent(context, content);
    }
  }
}
