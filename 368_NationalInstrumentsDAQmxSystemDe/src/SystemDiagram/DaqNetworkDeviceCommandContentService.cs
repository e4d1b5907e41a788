/*
 * Puts an unreserve command in the configuration pane for DAQmx system model content that is not
 * simulated, in place of the standard Remove Hardware command. Running the command builds a
 * SystemView change that sets the requested reservation status to Unreserve on the first selected
 * discovery content. The change is then deployed in the background while a spinning progress
 * indicator is shown and the outcome is reported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;

using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Represents the DAQmx command content service.
    /// </summary>
    internal class DaqNetworkDeviceCommandContentService : CommandContentService
    {
        /// <summary>
        /// Resources for execute daq network device command.
        /// </summary>
        public static readonly ICommandEx UnreserveNetworkDaqDeviceCommand = new ShellSelectionRelayCommand(OnUnreserveNetworkDaqDevice, CommandContentServiceUtilities.CanExecuteAlwaysTrue)
        {
            UniqueId = "NI.DAQmx.SystemDesigner.UnreserveDaqNetworkDevice",
            LabelTitle = AdvancedCommands.RemoveHardware.LabelTitle,
            RequiredKeywords = AdvancedCommands.RemoveHardware.RequiredKeywords,
            LargeImageSource = AdvancedCommands.RemoveHardware.LargeImageSource,
            Weight = AdvancedCommands.RemoveHardware.Weight,
        };

        /// <inheritdoc/>
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Simulated content gets no unreserve command at all.
            if (content.IsContentSimulated())
            {
                return;
            }

            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
            {
                // The replacement copies the label, image, keywords and weight of Remove Hardware,
                // so it takes the same place in the group.
                context.Remove(AdvancedCommands.RemoveHardware);
                context.Add(UnreserveNetworkDaqDeviceCommand);
            }
        }

        private static void OnUnreserveNetworkDaqDevice(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var discoveryContent = selection.FindSelectedDiscoveryContents().FirstOrDefault();
            // Only content that has a persistent system id is changed; otherwise the command does
            // nothing.
            if (discoveryContent.GetPersistentSystemIdForContent() == null)
            {
                return;
            }

            // The change touches only the requested reservation status symbol, in system view
            // mode.
            var changeDescriptor = ResourceChangeDescriptor.CreateBuilder()
                .WithMode(ResourceChangeMode.SystemView)
                .WithContent(discoveryContent)
                .WithSymbolValueChange(DAQmxSymbols.RequestedReservationStatus, null, RequestedReservationStatusEnum.Unreserve)
                .Build();

            // Not awaited, so the handler returns at once while the deployment and its progress
            // display carry on.
            AsyncHelpers.IgnoreAwait(DeployRemovalAsync(site, discoveryContent, changeDescriptor));
        }

        private static async Task<DeploymentResult> DeployRemovalAsync(DocumentEditSite site, ISystemModelContent discoveryContent, ResourceChangeDescriptor changeDescriptor)
        {
            // Deployment starts here, and the returned tracking info drives the removal progress
            // shown below.
            OperationTrackingInfo trackingInfo = DeploymentManagerUtilities.BeginDeployResourceChanges(discoveryContent, changeDescriptor, ResourceDependencyMode.FailIfDependenciesExist);
            using (var progressInfo = AdvancedCommands.CreateProgressInfoForRemoval(trackingInfo, site))
            {
                // Waits until the tracked operation finishes, then shows its result only if
                // needed; the progress info is disposed on return.
                await OperationProgressUtilities.ShowSpinningProgressAsync(progressInfo);
                return OperationProgressUtilities.ShowOperationResultIfNeeded(progressInfo);
            }
        }
    }
}
