/*
 * Offers an add-RTSI-cable command in the configuration pane and runs it against the selected
 * system. The static constructor builds one shared command.
 * CreateConfigurationPaneCommandContentCore shows it only when RTSI-capable devices exist in the
 * same desktop. Invoking it goes through OnAddRtsiCable to AddRtsiCableAsync, which hands the
 * selected system and its envoy to RtsiCommandHelpers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    using Task = System.Threading.Tasks.Task;
    internal class RtsiCableCreatorCommandContentService : CommandContentService
    {
        public static readonly ICommandEx AddRtsiCableCommand;

        private static void OnAddRtsiCable(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The handler returns void, so the task is started but not awaited, and the command
            // returns before the cable is added.
            AsyncHelpers.IgnoreAwait(AddRtsiCableAsync(selection, host));
        }

        private static Task AddRtsiCableAsync(IEnumerable<IViewModel> selection, ICompositionHost host)
        {
            var selectedSystem = selection.FindSelectedDiscoveryContents().FirstOrDefault();

            if (selectedSystem is not null)
            {
                // The envoy comes from the first selected item only; if that item is not an
                // ElementViewModel or has no element, null is passed on.
                var envoy = (selection.First() as ElementViewModel)?.Element?.ElementServices.ReferencingEnvoy;
                return RtsiCommandHelpers.AddRtsiCableAsync(selectedSystem, envoy, host);
            }

            // With no discovery content selected, nothing happens and an already completed task is
            // returned.
            return Task.CompletedTask;
        }

        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(AdvancedCommands.Group, WrapPanelLayoutFactory.ForConfigurationPane))
                {
                    // When no RTSI-capable device shares the desktop, the command is left out and
                    // the group stays without it.
                    if (RtsiCommandHelpers.GetRtsiCapableDevicesInSameDesktop(content).Any())
                    {
                        context.Add(AddRtsiCableCommand);
                    }
                }
            }

            // Runs after both using blocks close, whether or not the command was added.
            RtsiCommandHelpers.RemoveRefreshCommand(context);
        }

        static RtsiCableCreatorCommandContentService()
        {
            AddRtsiCableCommand = new ShellSelectionRelayCommand(OnAddRtsiCable)
            {
                LabelTitle = Resources.LocalizedStrings.AddRtsiCable,
                RequiredKeywords = SystemDiagramCommandHelpers.LiveViewSpecificKeywords,
                LargeImageSource = ResourceHelpers.LoadImage(typeof(RtsiCableCreatorCommandContentService), "Resources/Images/RTSI_32x32.png"),
                Weight = 0.75,
                UniqueId = "NI.DAQmx.SystemDesigner.AddRtsiCable"
            };
        }
    }
}
