using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.Design
{
    /// <summary>
    /// A command helper service for desktop system controller.
    /// </summary>
    sealed class DesktopCommandContentService : CommandContentService
    {
        #region Protected methods

        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Add status button only for a single selection.
            if (context.Selection.HasExactly(1))
            {
                // With zero selections or more than one, no status button is added.
                using (context.AddConfigurationPaneContent())
                {
                    // The status button monitors only the system reserved data types.
                    SystemDocumentCommands.AddStatusButtonContent(context, content, MonitorDataTypes.ControllerMonitoringTypes);
                }
            }
        }

        #endregion
    }
}
