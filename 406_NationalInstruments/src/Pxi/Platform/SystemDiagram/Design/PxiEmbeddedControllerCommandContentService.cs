using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Add command content for a PXI embedded controller's configuration pane.
    /// </summary>
    internal sealed class PxiEmbeddedControllerCommandContentService : CommandContentService
    {
        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
            {
                // Embedded controllers only get the status button; the monitor type tells it to
                // report controller data rather than chassis data.
                SystemDocumentCommands.AddStatusButtonContent(context, content, NationalInstruments.SystemModel.MonitorDataTypes.ControllerMonitoringTypes);
            }
        }
    }
}
