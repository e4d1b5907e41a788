/*
 * Defines the GPIB settings commands: primary address, secondary address and I/O timeout as combo
 * boxes, and system controller and autopolling as check boxes, under a localized group label. Each
 * setting has three methods that share one pattern. A CanUpdate callback takes the first selected
 * item that provides system document content and hands it, with a tooltip and a GpibSymbols key,
 * to GpibCommandHelpers to fill the parameter. An Update callback starts the matching Async method
 * without awaiting it, and that method writes the chosen value back through the helper to the same
 * symbol.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Gpib.Resources;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// Commands related to GPIB settings.
    /// </summary>
    public static class GpibSettingCommands
    {
        #region Properties

        /// <summary>
        /// The Group command.
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand()
        {
            LabelTitle = LocalizedStrings.GpibSymbolGroup_Settings,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibSettingCommands), nameof(Group))
        };

        /// <summary>
        /// The PrimaryAddress command.
        /// </summary>
        public static readonly ICommandEx PrimaryAddress = new ShellSelectionRelayCommand(UpdatePrimaryAddress, CanUpdatePrimaryAddress)
        {
            // Localized
            LabelTitle = LocalizedStrings.GpibSymbol_PrimaryAddress,

            // Command doesn't include a device's Execute Target
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibSettingCommands), nameof(PrimaryAddress)),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "comboBox"
        };

        /// <summary>
        /// The SecondaryAddress command.
        /// </summary>
        public static readonly ICommandEx SecondaryAddress = new ShellSelectionRelayCommand(UpdateSecondaryAddress, CanUpdateSecondaryAddress)
        {
            // Localized
            LabelTitle = LocalizedStrings.GpibSymbol_SecondaryAddress,

            // Command doesn't include a device's Execute Target
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibSettingCommands), nameof(SecondaryAddress)),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "comboBox"
        };

        /// <summary>
        /// The IoTimeout command.
        /// </summary>
        public static readonly ICommandEx IoTimeout = new ShellSelectionRelayCommand(UpdateGpibIoTimeout, CanUpdateGpibIoTimeout)
        {
            // Localized
            LabelTitle = LocalizedStrings.GpibSymbol_IoTimeout,

            // Command doesn't include a device's Execute Target
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibSettingCommands), nameof(IoTimeout)),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "comboBox"
        };

        /// <summary>
        /// The SystemController command.
        /// </summary>
        public static readonly ICommandEx SystemController = new ShellSelectionRelayCommand(UpdateSystemController, CanUpdateSystemController)
        {
            // Localized
            LabelTitle = LocalizedStrings.GpibSymbol_SystemController,

            // Command doesn't include a device's Execute Target
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibSettingCommands), nameof(SystemController)),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "checkBox"
        };

        /// <summary>
        /// The Autopolling command.
        /// </summary>
        public static readonly ICommandEx Autopolling = new ShellSelectionRelayCommand(UpdateAutopolling, CanUpdateAutopolling)
        {
            // Localized
            LabelTitle = LocalizedStrings.GpibSymbol_Autopolling,

            // Command doesn't include a device's Execute Target
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(GpibSettingCommands), nameof(Autopolling)),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "checkBox"
        };

        #endregion

        #region Event Handlers

        #region PrimaryAddress

        /// <summary>
        /// Only the first selected item that provides system document content is used, and the rest
        /// are ignored. If none qualifies, FirstOrDefault passes null to the helper. The int type
        /// argument sets the value type read from GpibSymbols.PrimaryAddress. The choices come from
        /// GenerateNumericRangeChoices with the primary address label pattern. They are passed as a
        /// delegate, so the list is built only when the helper invokes it. The helper's bool result
        /// becomes the command's can-execute state.
        /// </summary>
        internal static bool CanUpdatePrimaryAddress(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return GpibCommandHelpers.CanUpdatePropertyForChoiceCommand<int>(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                LocalizedStrings.GpibPrimaryAddressCommand_Tooltip,
                GpibSymbols.PrimaryAddress,
                () => GpibCommandHelpers.GenerateNumericRangeChoices(GpibSymbolLabelPattern.PrimaryAddress));
        }

        /// <summary>
        /// The command's execute callback is synchronous. The write task is therefore handed to
        /// AsyncHelpers.IgnoreAwait rather than awaited, and this handler returns before the
        /// property has changed.
        /// </summary>
        private static void UpdatePrimaryAddress(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(UpdatePrimaryAddressAsync(parameter, selection));
        }

        /// <summary>
        /// Writes the value chosen in the parameter to GpibSymbols.PrimaryAddress on the same first
        /// content provider that CanUpdatePrimaryAddress reads, using the same int type argument.
        /// Returning the Task lets callers inside the assembly await the write, which the command
        /// handler does not do.
        /// </summary>
        internal static Task UpdatePrimaryAddressAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            return GpibCommandHelpers.UpdatePropertyForChoiceCommandAsync<int>(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                GpibSymbols.PrimaryAddress);
        }

        #endregion

        #region Secondary Address

        /// <summary>
        /// Same flow as the primary address, but with the secondary address tooltip, symbol and
        /// label pattern, so the generated choices follow the secondary address pattern.
        /// </summary>
        internal static bool CanUpdateSecondaryAddress(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return GpibCommandHelpers.CanUpdatePropertyForChoiceCommand<int>(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                LocalizedStrings.GpibSecondaryAddressCommand_Tooltip,
                GpibSymbols.SecondaryAddress,
                () => GpibCommandHelpers.GenerateNumericRangeChoices(GpibSymbolLabelPattern.SecondaryAddress));
        }

        /// <summary>
        /// Starts the write without awaiting it, like UpdatePrimaryAddress, so the handler returns
        /// before the secondary address is stored.
        /// </summary>
        private static void UpdateSecondaryAddress(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(UpdateSecondaryAddressAsync(parameter, selection));
        }

        /// <summary>
        /// Writes the chosen int value to GpibSymbols.SecondaryAddress on the first content
        /// provider in the selection, and returns the Task so it can be awaited.
        /// </summary>
        internal static Task UpdateSecondaryAddressAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            return GpibCommandHelpers.UpdatePropertyForChoiceCommandAsync<int>(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                GpibSymbols.SecondaryAddress);
        }

        #endregion

        #region IoTimeout

        /// <summary>
        /// Unlike the two address commands, the timeout is handled as uint. Its choices come from
        /// the IoTimeout label pattern, and the list is again built lazily through the delegate.
        /// </summary>
        internal static bool CanUpdateGpibIoTimeout(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return GpibCommandHelpers.CanUpdatePropertyForChoiceCommand<uint>(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                LocalizedStrings.GpibIoTimeoutCommand_Tooltip,
                GpibSymbols.IoTimeout,
                () => GpibCommandHelpers.GenerateNumericRangeChoices(GpibSymbolLabelPattern.IoTimeout));
        }

        /// <summary>
        /// Fire-and-forget: the timeout write runs after this handler has returned.
        /// </summary>
        private static void UpdateGpibIoTimeout(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(UpdateGpibIoTimeoutAsync(parameter, selection));
        }

        /// <summary>
        /// Writes the chosen uint value to GpibSymbols.IoTimeout, using the same type argument as
        /// CanUpdateGpibIoTimeout.
        /// </summary>
        internal static Task UpdateGpibIoTimeoutAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            return GpibCommandHelpers.UpdatePropertyForChoiceCommandAsync<uint>(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                GpibSymbols.IoTimeout);
        }

        #endregion

        #region SystemController

        /// <summary>
        /// Check-box variant: the helper receives only the tooltip and the symbol, with no type
        /// argument and no choice list, which matches the checkBox UI type set on SystemController.
        /// </summary>
        internal static bool CanUpdateSystemController(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return GpibCommandHelpers.CanUpdatePropertyForCheckBoxCommand(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                LocalizedStrings.GpibSystemControllerCommand_Tooltip,
                GpibSymbols.SystemController);
        }

        /// <summary>
        /// Starts the system controller write and returns at once, without awaiting it.
        /// </summary>
        private static void UpdateSystemController(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(UpdateSystemControllerAsync(parameter, selection));
        }

        /// <summary>
        /// Writes the check-box state in the parameter to GpibSymbols.SystemController on the first
        /// content provider in the selection.
        /// </summary>
        internal static Task UpdateSystemControllerAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            return GpibCommandHelpers.UpdatePropertyForCheckBoxCommandAsync(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                GpibSymbols.SystemController);
        }

        #endregion

        #region Autopolling

        /// <summary>
        /// Fills the autopolling check box from GpibSymbols.Autopolling through the same check-box
        /// helper used for the system controller.
        /// </summary>
        internal static bool CanUpdateAutopolling(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return GpibCommandHelpers.CanUpdatePropertyForCheckBoxCommand(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                LocalizedStrings.GpibAutopollingCommand_Tooltip,
                GpibSymbols.Autopolling);
        }

        /// <summary>
        /// Autopolling writes are also fire-and-forget, so the handler returns before the symbol
        /// changes.
        /// </summary>
        private static void UpdateAutopolling(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(UpdateAutopollingAsync(parameter, selection));
        }

        /// <summary>
        /// Writes the check-box state to GpibSymbols.Autopolling and returns the Task so callers
        /// inside the assembly can await completion.
        /// </summary>
        internal static Task UpdateAutopollingAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            return GpibCommandHelpers.UpdatePropertyForCheckBoxCommandAsync(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                GpibSymbols.Autopolling);
        }

        #endregion

        #endregion
    }
}
