/*
 * Declares the two chassis-number commands, which share one label and help id. The read-only
 * command has no execute delegate; its update delegate only sets a not-available text. The
 * renumber command's can-execute step reads the current number from the discovered content into
 * the command parameter and allows editing only when a deployment operation is possible; its
 * execute step reads the new number back from the parameter and writes it to the discovered
 * content asynchronously.
 */
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemManagement;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Commands for Changing Pxi Chassis Number
    /// </summary>
    public static class PxiChassisNumberCommands
    {
        /// <summary>
        /// Read-Only ChassisNumber command.
        /// </summary>
        public static readonly ICommandEx ReadOnlyChassisNumberCommand = new ShellSelectionRelayCommand(null, UpdateChassisNumber)
        {
            LabelTitle = LocalizedStrings.PxiChassisCommand_ChassisNumber,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", "ChassisNumber"),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
        };

        /// <summary>
        /// Renumber ChassisNumber command.
        /// </summary>
        public static readonly ICommandEx RenumberChassisCommand = new ShellSelectionRelayCommand(OnRenumberChassis, CanRenumberChassis)
        {
            UIType = "textBox",
            LabelTitle = LocalizedStrings.PxiChassisCommand_ChassisNumber,
            UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", "ChassisNumber"),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled
        };

        /// <summary>
        /// Starts the async renumber without awaiting it, so the command returns before the value
        /// is written.
        /// </summary>
        private static void OnRenumberChassis(
            ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(OnRenumberChassisAsync(parameter, selection, host, site), nameof(OnRenumberChassis));
        }

        /// <summary>
        /// Does nothing when the selection has no matching discovered content.
        /// </summary>
        internal static async Task OnRenumberChassisAsync(
            ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            if (TryGetDiscoveryContent(selection, out ISystemModelContent discoveryContent))
            {
                // The parameter value is cast straight to uint, relying on the UInt32 numeric text
                // box that the pane builds for this command.
                uint newChassisNumber = (uint)ValueCommandParameter.GetValue(parameter)!;
                await SystemDiagramCommandHelpers.SetValueOnContentAsync(discoveryContent, PxiSymbols.PxiChassisNumber, newChassisNumber, site);
            }
        }

        /// <summary>
        /// Only the first selected content is used, which fits the disabled multiple-selection
        /// setting on both commands.
        /// </summary>
        private static bool TryGetDiscoveryContent(System.Collections.Generic.IEnumerable<IViewModel> selection, out ISystemModelContent? discoveryContent)
        {
            var content = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).FirstOrDefault();
            discoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content);
            return discoveryContent != null;
        }

        /// <summary>
        /// Besides answering whether renumbering is allowed, this writes the current chassis number
        /// into the parameter so the text box shows it.
        /// </summary>
        private static bool CanRenumberChassis(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (TryGetDiscoveryContentAndChassisNumber(selection, out var discoveryContent, out uint chassisNumber))
            {
                ValueCommandParameter.SetValue(parameter, chassisNumber);
                // A readable chassis number is not enough on its own; the content must also allow
                // a deployment operation.
                return DiagramDiscoveryUtilities.CanPerformDeploymentOperationForContent(discoveryContent);
            }

            // Returns false when there is no discovered match or its chassis number cannot be
            // read.
            return false;
        }

        private static bool TryGetDiscoveryContentAndChassisNumber(
            System.Collections.Generic.IEnumerable<IViewModel> selection,
            out ISystemModelContent? discoveryContent,
            out uint chassisNumber)
        {
            // The out value must be assigned before the call, because a failed lookup
            // short-circuits the second TryGetValue.
            chassisNumber = 0;
            return TryGetDiscoveryContent(selection, out discoveryContent) &&
                discoveryContent.TryGetValue(PxiSymbols.PxiChassisNumber, out chassisNumber);
        }

        // This method will only be called when the hardware is not discovered on the target, so we simply show a static message.
        private static bool UpdateChassisNumber(ICommandParameter parameter, System.Collections.Generic.IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // Returning true after setting the not-available text lets that text show in place of
            // a number.
            TextCommandParameter.SetText(parameter, LocalizedStrings.SystemDiagramCommands_NotAvailable);
            return true;
        }
    }
}
