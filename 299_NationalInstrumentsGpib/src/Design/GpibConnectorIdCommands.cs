/*
 * Two shell selection commands show the GPIB interface id of the selected system model content on
 * the configuration pane. The combo-box command's can-execute step also prepares its parameter. It
 * fills the board-number choices on first use, finds the discovery content that carries the
 * hardware alias and marks that alias as chosen. It enables the command only when an alias was
 * read and the hardware is genuine. Executing writes the chosen string back, asynchronously, to
 * the same discovery content, which both paths find through FindModelContentWithGpibHardwareAlias.
 * The second command has no execute action and only ever shows a fixed not-available text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using ResourcesLocal = NationalInstruments.Gpib.Resources.LocalizedStrings;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// A set of dynamic commands for configuring GPIB ports.
    /// </summary>
    public static class GpibConnectorIdCommands
    {
        /// <summary>
        /// Command for updating a GPIB port's interface id
        /// </summary>
        public static readonly ICommandEx GpibPortInterfaceId =
            new ShellSelectionRelayCommand(UpdateInterfaceId, CanUpdateInterfaceId)
            {
                LabelTitle = ResourcesLocal.GpibInterfaceId,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibConnectorIdCommands), nameof(GpibPortInterfaceId)),
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                Weight = 0.1,
                UIType = CommandParameterKnownTypes.ComboBox
            };

        /// <summary>
        /// Command for updating the static test describing the interface Id that is not available
        /// (eg. for counter feit hardware)
        /// </summary>
        public static readonly ICommandEx GpibInterfaceIdNotAvailable =
            new ShellSelectionRelayCommand(null, UpdateStaticInterfaceIdText)
            {
                LabelTitle = ResourcesLocal.GpibInterfaceId,
                UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibConnectorIdCommands), nameof(GpibInterfaceIdNotAvailable)),
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                Weight = 0.1,
                UIType = "textBox"
            };

        /// <summary>
        /// Besides answering whether the command is enabled, this sets the parameter's choices,
        /// chosen value and tooltip each time the shell queries it.
        /// </summary>
        internal static bool CanUpdateInterfaceId(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // If the parameter is not a choice parameter or nothing in the selection is system
            // model content, false is returned before the parameter is touched.
            if (!(parameter is ChoiceCommandParameter textNameParameter)
                || SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).FirstOrDefault() is not { } diagramContent)
            {
                return false;
            }

            // Choices are generated once per parameter; later queries keep the existing list.
            if (textNameParameter.Choices is null)
            {
                var alternatives = GpibCommandHelpers.GenerateNumericRangeChoices(GpibSymbolLabelPattern.GpibBoardNumber);
                textNameParameter.Choices = alternatives;
            }

            var discoveryContent = FindModelContentWithGpibHardwareAlias(diagramContent);
            var gpibIdString = string.Empty;
            // A null discovery content skips TryGetValue, and the ?? false gives false, so
            // gpibIdString stays empty.
            var hasFoundGpibIdString = discoveryContent?.TryGetValue(DiscoverySymbols.HardwareAlias, out gpibIdString) ?? false;
            if (hasFoundGpibIdString)
            {
                // An alias was found but the hardware is flagged as not genuine, so the command is
                // disabled even though the alias is still shown as chosen below.
                hasFoundGpibIdString = !GpibCommandHelpers.IsDiscoveryContentGpibHardwareNotGenuine(discoveryContent);
            }

            // This runs on every path past the early return, so a disabled combo box still shows
            // the alias, or the empty string when none was found.
            ChoiceCommandParameter.SetChosen(parameter, gpibIdString);
            GpibCommandHelpers.ConfigureCommandParameterToShowToolTip(parameter, ResourcesLocal.GpibInterfaceIdCommand_Tooltip);
            return hasFoundGpibIdString;
        }

        private static void UpdateInterfaceId(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // The task is not awaited, so the command returns before the alias has been written.
            AsyncHelpers.IgnoreAwait(UpdateInterfaceIdAsync(parameter, selection));
        }

        internal static Task UpdateInterfaceIdAsync(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection)
        {
            // The same lookup as CanUpdateInterfaceId. When either step finds nothing, a completed
            // task is returned and nothing is written.
            if (SystemDiagramCommandHelpers.GetSelectedSystemModelContents(selection).FirstOrDefault() is not { } diagramContent ||
                FindModelContentWithGpibHardwareAlias(diagramContent) is not { } discoveryContent)
            {
                return Task.CompletedTask;
            }

            // The as-cast yields null when the chosen value is not a string, and that null is
            // passed on as the new alias.
            var idString = ChoiceCommandParameter.GetChosen(parameter) as string;
            return SystemDiagramCommandHelpers.SetValueOnContentAsync(
                discoveryContent,
                DiscoverySymbols.HardwareAlias,
                idString);
        }

        /// <summary>
        /// This can-execute step of a command with no execute action always returns true, so the
        /// text box is shown with the fixed text whatever is selected.
        /// </summary>
        private static bool UpdateStaticInterfaceIdText(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            TextCommandParameter.SetText(parameter, ResourcesLocal.GpibDisplayName_NotAvailable);
            return true;
        }

        private static ISystemModelContent? FindModelContentWithGpibHardwareAlias(ISystemModelContent? diagramContent)
        {
            // When the content's parent is a PXI embedded controller, the matching discovery
            // content is returned without checking its alias.
            if (diagramContent is not null && KindUtilities.IsKind<PxiEmbeddedControllerKind>(diagramContent.Parent))
            {
                return DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(diagramContent);
            }

            // In all other cases the first ancestor whose HardwareAlias value begins with "GPIB"
            // is returned, or null when no ancestor qualifies or the content is null.
            return diagramContent?.AncestorContent.FirstOrDefault(c =>
                c.CheckValue(DiscoverySymbols.HardwareAlias, x => x.StartsWith("GPIB")));
        }
    }
}
