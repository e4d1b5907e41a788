using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SystemDiagram.Design;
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
                // The monitor type tells the status button to report controller data rather than
                // chassis data.
                SystemDocumentCommands.AddStatusButtonContent(context, content, NationalInstruments.SystemModel.MonitorDataTypes.ControllerMonitoringTypes);
                AddResourceManagerConfigurationCommands(context, content);
            }
        }

        /// <summary>
        /// Adds the system settings of a PXI controller: the resource and trigger manager methods, and the manager to use
        /// where the method is user-specified and more than one can be chosen. The desktop's service shares them.
        /// </summary>
        internal static void AddResourceManagerConfigurationCommands(ICommandPresentationContext context, ISystemModelContent content)
        {
            var discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content) ?? content;
            using (context.AddGroup(DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            using (context.AddGroup(PxiControllerCommands.SystemSettingsHeader))
            {
                context.Add(PxiControllerCommands.ResourceManagerMethod, ChoiceComboBoxFactory.ForConfigurationPane);
                if (PxiControllerCommands.IsManagerUserSelected(discoveryContent, PxiSymbols.ResourceManagerSelectionMode, PxiSymbols.ResourceManagerChoices))
                {
                    context.Add(PxiControllerCommands.CurrentResourceManager, ChoiceComboBoxFactory.ForConfigurationPane);
                }
                context.Add(PxiControllerCommands.TriggerManagerMethod, ChoiceComboBoxFactory.ForConfigurationPane);
                if (PxiControllerCommands.IsManagerUserSelected(discoveryContent, PxiSymbols.TriggerManagerSelectionMode, PxiSymbols.TriggerManagerChoices))
                {
                    context.Add(PxiControllerCommands.DefaultTriggerManager, ChoiceComboBoxFactory.ForConfigurationPane);
                }
            }
        }
    }
}
