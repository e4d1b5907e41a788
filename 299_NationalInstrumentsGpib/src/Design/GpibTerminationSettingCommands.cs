/*
 * Defines the shell commands that read and change the GPIB termination settings of a selected
 * system-model item: four check-box commands, one text-box command for the EOS byte, and a group
 * command. Each setting follows one pattern. A static command object binds a private synchronous
 * handler and an internal can-update check, and the handler starts an internal Task-returning
 * method without waiting for it. Every path takes the first selected view model that implements
 * IProvideSystemDocumentContent and hands it to GpibCommandHelpers with a GpibSymbols key. Only
 * the EOS byte check reads the discovery content itself.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Gpib.Resources;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.Linking;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using System.Runtime.Versioning;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// Holds only static readonly command fields and static methods. The fields are built by static
    /// initializers, so there is one instance of each command object per process.
    /// </summary>
    public static class GpibTerminationSettingCommands
    {
        #region SendEoiAtEndOfWrite

        /// <summary>
        /// Built with ShellRelayCommand rather than the selection variant and given no handlers,
        /// only the group title and a help ID.
        /// </summary>
        public static readonly ICommandEx Group = new ShellRelayCommand
        {
            LabelTitle = LocalizedStrings.GpibSymbolGroup_TerminationSettings,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(GpibTerminationSettingCommands).Name, "Group"),
        };

        /// <summary>
        /// Binds UpdateSendEoiAtEndOfWrite as the handler and CanUpdateSendEoiAtEndOfWrite as the
        /// check. The flags restrict the command to a single, non-empty selection, and UIType asks
        /// for a check box. The help ID is built from the class name plus the setting name, so each
        /// command's key string must stay distinct within the class.
        /// </summary>
        public static readonly ICommandEx SendEoiAtEndOfWrite = new ShellSelectionRelayCommand(UpdateSendEoiAtEndOfWrite, CanUpdateSendEoiAtEndOfWrite)
        {
            LabelTitle = LocalizedStrings.GpibSymbol_SendEoiAtEndOfWrite,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(GpibTerminationSettingCommands).Name, "SendEoiAtEndOfWrite"),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "checkBox"
        };

        internal static bool CanUpdateSendEoiAtEndOfWrite(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Passes the first selected item that provides system document content, or null when
            // none does, together with the tooltip text and the symbol for this setting. What
            // comes back for null is decided by the helper.
            return GpibCommandHelpers.CanUpdatePropertyForCheckBoxCommand(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), LocalizedStrings.GpibSendEoiAtEndOfWriteCommand_Tooltip, GpibSymbols.SendEoiAtEndOfWrite);
        }

        private static void UpdateSendEoiAtEndOfWrite(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Starts the asynchronous update and returns without awaiting it, so the command
            // invocation finishes before the value is written. The handler's own name is passed to
            // IgnoreAwait along with the task.
            AsyncHelpers.IgnoreAwait(UpdateSendEoiAtEndOfWriteAsync(parameter, selection), nameof(UpdateSendEoiAtEndOfWrite));
        }

        /// <summary>
        /// Returns the Task instead of discarding it, so code in this assembly can await the same
        /// update the handler fires. Host and site are not needed, so they are not taken.
        /// </summary>
        internal static Task UpdateSendEoiAtEndOfWriteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {    
            return GpibCommandHelpers.UpdatePropertyForCheckBoxCommandAsync(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), GpibSymbols.SendEoiAtEndOfWrite);
        }

        #endregion

        #region SetEoiWithEosOnWrite

        /// <summary>
        /// Same shape as SendEoiAtEndOfWrite: a single-selection check box with its own handler,
        /// check, help key and GpibSymbols.SetEoiWithEosOnWrite.
        /// </summary>
        public static readonly ICommandEx SetEoiWithEosOnWrite = new ShellSelectionRelayCommand(UpdateSetEoiWithEosOnWrite, CanUpdateSetEoiWithEosOnWrite)
        {
            LabelTitle = LocalizedStrings.GpibSymbol_SetEoiWithEosOnWrite,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(GpibTerminationSettingCommands).Name, "SetEoiWithEosOnWrite"),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "checkBox"
        };

        internal static bool CanUpdateSetEoiWithEosOnWrite(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            return GpibCommandHelpers.CanUpdatePropertyForCheckBoxCommand(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), LocalizedStrings.GpibSetEoiWithEosOnWriteCommand_Tooltip, GpibSymbols.SetEoiWithEosOnWrite);
        }

        private static void UpdateSetEoiWithEosOnWrite(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(UpdateSetEoiWithEosOnWriteAsync(parameter, selection), nameof(UpdateSetEoiWithEosOnWrite));
        }

        internal static Task UpdateSetEoiWithEosOnWriteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            return GpibCommandHelpers.UpdatePropertyForCheckBoxCommandAsync(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), GpibSymbols.SetEoiWithEosOnWrite);
        }

        #endregion

        #region TerminateReadOnEos

        /// <summary>
        /// Same check-box pattern, keyed by GpibSymbols.TerminateReadOnEos for both the check and
        /// the update.
        /// </summary>
        public static readonly ICommandEx TerminateReadOnEos = new ShellSelectionRelayCommand(UpdateTerminateReadOnEos, CanUpdateTerminateReadOnEos)
        {
            LabelTitle = LocalizedStrings.GpibSymbol_TerminateReadOnEos,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(GpibTerminationSettingCommands).Name, "TerminateReadOnEos"),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "checkBox"
        };

        internal static bool CanUpdateTerminateReadOnEos(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            return GpibCommandHelpers.CanUpdatePropertyForCheckBoxCommand(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), LocalizedStrings.GpibTerminateReadOnEosCommand_Tooltip, GpibSymbols.TerminateReadOnEos);
        }

        private static void UpdateTerminateReadOnEos(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(UpdateTerminateReadOnEosAsync(parameter, selection), nameof(UpdateTerminateReadOnEos));
        }

        internal static Task UpdateTerminateReadOnEosAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            return GpibCommandHelpers.UpdatePropertyForCheckBoxCommandAsync(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), GpibSymbols.TerminateReadOnEos);
        }

        #endregion

        #region EightBitEosCompare

        /// <summary>
        /// Same check-box pattern, keyed by GpibSymbols.EightBitEosCompare.
        /// </summary>
        public static readonly ICommandEx EightBitEosCompare = new ShellSelectionRelayCommand(UpdateEightBitEosCompare, CanUpdateEightBitEosCompare)
        {
            LabelTitle = LocalizedStrings.GpibSymbol_EightBitEosCompare,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(GpibTerminationSettingCommands).Name, "EightBitEosCompare"),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "checkBox"
        };

        internal static bool CanUpdateEightBitEosCompare(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            return GpibCommandHelpers.CanUpdatePropertyForCheckBoxCommand(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), LocalizedStrings.GpibEightBitEosCompareCommand_Tooltip, GpibSymbols.EightBitEosCompare);
        }

        private static void UpdateEightBitEosCompare(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(UpdateEightBitEosCompareAsync(parameter, selection), nameof(UpdateEightBitEosCompare));
        }

        internal static Task UpdateEightBitEosCompareAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            return GpibCommandHelpers.UpdatePropertyForCheckBoxCommandAsync(parameter, selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(), GpibSymbols.EightBitEosCompare);
        }

        #endregion

        #region EosByte

        /// <summary>
        /// Unlike the other setting commands, this one uses a text box. Its value travels through
        /// ValueCommandParameter instead of a check-box helper.
        /// </summary>
        public static readonly ICommandEx EosByte = new ShellSelectionRelayCommand(UpdateEosByte, CanUpdateEosByte)
        {
            LabelTitle = LocalizedStrings.GpibSymbol_EosByte,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(typeof(GpibTerminationSettingCommands).Name, "EosByte"),
            SupportsMultipleSelection = false,
            SupportsEmptySelection = false,
            UIType = "textBox"
        };

        /// <summary>
        /// Reports whether the EOS byte can be edited. As a side effect, it loads the current value
        /// and the tooltip into the parameter for the text box to show.
        /// </summary>
        internal static bool CanUpdateEosByte(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            IProvideSystemDocumentContent provideSystemDocumentContent = selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault();

            // With no matching selection the method returns before touching the parameter, so
            // neither the value nor the tooltip is set.
            if (provideSystemDocumentContent == null)
            {
                return false;
            }

            // The value is read from the discovery content matched to the selected item's system
            // model content, not from that content itself.
            ISystemModelContent discoveryContent = provideSystemDocumentContent.SystemModelContent.FindMatchingDiscoveryContent();

            // Starts at 0 so there is a defined value to store when discovery content is missing.
            uint number = 0;
            // The null-conditional makes the left side a bool?. When discoveryContent is null,
            // TryGetValue is skipped, the comparison with true yields false, and number stays 0.
            // Example: no matching discovery content gives result false and stores 0 in the
            // parameter.
            bool result = discoveryContent?.TryGetValue(GpibSymbols.EosByte, out number) == true;

            // The value is stored even when result is false, so the text box shows 0 or whatever
            // TryGetValue left in number. The stored type is uint, which is what
            // UpdateEosByteAsync casts back to.
            ValueCommandParameter.SetValue(parameter, number);
            GpibCommandHelpers.ConfigureCommandParameterToShowToolTip(parameter, LocalizedStrings.GpibEosByteCommand_Tooltip);

            // A false result disables the command, while the parameter still holds the value and
            // tooltip set above.
            return result;
        }

        private static void UpdateEosByte(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Fire-and-forget, like the check-box handlers; await UpdateEosByteAsync directly when
            // completion matters.
            AsyncHelpers.IgnoreAwait(UpdateEosByteAsync(parameter, selection), nameof(UpdateEosByte));
        }

        internal static Task UpdateEosByteAsync(ICommandParameter parameter, IEnumerable<IViewModel> selection)
        {
            // The value is passed as a lambda, so it is read from the parameter only when the
            // helper invokes it, not when this method is called. The (uint) cast expects the
            // parameter to hold a uint, the type CanUpdateEosByte writes.
            return GpibCommandHelpers.UpdatePropertyAsync(
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                GpibSymbols.EosByte,
                () => (uint)ValueCommandParameter.GetValue(parameter));
        }

        #endregion
    }
}
