/*
 * Builds the shell commands behind a GPIB advanced-settings group: a label-only group command plus
 * four single-selection commands, three shown as combo boxes and one as a check box. Each command
 * pairs a can-execute method and an execute method, and both pick the first selected view model
 * that implements IProvideSystemDocumentContent and hand it to GpibCommandHelpers together with
 * the matching GpibSymbols key. The combo-box commands work on uint values and supply a lazily
 * built list of choices from a GpibSymbolLabelPattern, while the check-box command uses the
 * non-generic check-box helpers. Execute methods start an asynchronous property update and hand
 * the task to AsyncHelpers.IgnoreAwait, so the shell call returns before the update finishes.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Gpib.Resources;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// GPIB ShellSelectionRelayCommands.
    /// </summary>
    public static class GpibAdvancedSettingCommands
    {
        /// <summary>
        /// Runs once, before the first access to any of the static fields, so every readonly
        /// command is fully built before the shell can read it; the fields are assigned nowhere
        /// else.
        /// </summary>
        static GpibAdvancedSettingCommands()
        {
            // The group command has only a label and a help id and no execute or can-execute
            // delegates, so it acts as a heading for the four setting commands rather than doing
            // work itself.
            Group = new ShellRelayCommand
            {
                LabelTitle = LocalizedStrings.GpibSymbolGroup_AdvancedSettings,
                UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId(nameof(GpibAdvancedSettingCommands), nameof(Group)),
            };

            // The execute and can-execute delegates are method groups for static methods, so they
            // can be bound here regardless of where those methods are declared; the "comboBox" UI
            // type matches the choice-based helpers used by this command's methods.
            Hs488CableLength = new ShellSelectionRelayCommand(UpdateHs488CableLength, CanUpdateHs488CableLength)
            {
                LabelTitle = LocalizedStrings.GpibSymbol_Hs488CableLength,
                UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId(nameof(GpibAdvancedSettingCommands), nameof(Hs488CableLength)),
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "comboBox",
            };

            // Built the same way as the cable-length command, differing only in label, help id and
            // the two delegates.
            ParallelPollDuration = new ShellSelectionRelayCommand(UpdateParallelPollDuration, CanUpdateParallelPollDuration)
            {
                LabelTitle = LocalizedStrings.GpibSymbol_ParallelPollDuration,
                UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId(nameof(GpibAdvancedSettingCommands), nameof(ParallelPollDuration)),
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "comboBox",
            };

            // Same single-selection combo-box setup; only the label, help id and delegates change.
            BusTiming = new ShellSelectionRelayCommand(UpdateBusTiming, CanUpdateBusTiming)
            {
                LabelTitle = LocalizedStrings.GpibSymbol_BusTiming,
                UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId(nameof(GpibAdvancedSettingCommands), nameof(BusTiming)),
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "comboBox",
            };

            // The only command shown as a check box, which is why its methods call the check-box
            // helpers instead of the generic choice helpers.
            AssertRenWhenSc = new ShellSelectionRelayCommand(UpdateAssertRenWhenSc, CanUpdateAssertRenWhenSc)
            {
                LabelTitle = LocalizedStrings.GpibSymbol_AssertRenWhenSc,
                UniqueId = NationalInstruments.SystemDiagram.Design.ContextHelpHelper.CreateCommandHelpId(nameof(GpibAdvancedSettingCommands), nameof(AssertRenWhenSc)),
                SupportsMultipleSelection = false,
                SupportsEmptySelection = false,
                UIType = "checkBox",
            };
        }

        /// <summary>
        /// Group command.
        /// </summary>
        public static readonly ICommandEx Group;

        /// <summary>
        /// Hs488CableLength command.
        /// </summary>
        public static readonly ICommandEx Hs488CableLength;

        /// <summary>
        /// ParallelPollDuration command.
        /// </summary>
        public static readonly ICommandEx ParallelPollDuration;

        /// <summary>
        ///  BusTiming command.
        /// </summary>
        public static readonly ICommandEx BusTiming;

        /// <summary>
        /// AssertRenWhenSc command.
        /// </summary>
        public static readonly ICommandEx AssertRenWhenSc;

        /// <summary>
        /// Signature matches the shell's can-execute delegate; host and site are accepted for that
        /// shape but not used here.
        /// </summary>
        internal static bool CanUpdateHs488CableLength(
                                                        ICommandParameter parameter,
                                                        IEnumerable<IViewModel> selection,
                                                        ICompositionHost host,
                                                        DocumentEditSite site)
        {
            // FirstOrDefault yields null when no selected item implements
            // IProvideSystemDocumentContent, so the helper must handle a null target; the choice
            // list is passed as a lambda, so it is built only if the helper invokes it.
            return GpibCommandHelpers.CanUpdatePropertyForChoiceCommand<uint>(
               parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
               LocalizedStrings.GpibHs488CableLengthCommand_Tooltip,
               GpibSymbols.Hs488CableLength,
               () => GpibCommandHelpers.GenerateNumericRangeChoices(GpibSymbolLabelPattern.Hs488CableLength));
        }

        /// <summary>
        /// Matches the shell's execute delegate shape and drops host and site, since the async
        /// update needs only the parameter and selection.
        /// </summary>
        private static void UpdateHs488CableLength(
                                                        ICommandParameter parameter,
                                                        IEnumerable<IViewModel> selection,
                                                        ICompositionHost host,
                                                        DocumentEditSite site)
        {
            // Calling the async method starts the update immediately; the returned task is not
            // awaited here.
            var updateTask = UpdateHs488CableLengthAsync(parameter, selection);
            // Discards the task on purpose so the synchronous shell callback can return; the
            // string is the label passed with the discarded task.
            AsyncHelpers.IgnoreAwait(updateTask, "UpdateHs488CableLength");
        }

        /// <summary>
        /// Exposed as internal and returning the Task, so a caller can await the update directly
        /// instead of going through the fire-and-forget wrapper.
        /// </summary>
        internal static Task UpdateHs488CableLengthAsync(
                                                        ICommandParameter parameter,
                                                        IEnumerable<IViewModel> selection)
        {
            // Uses the same first-matching-item rule as the can-execute check, so the value is
            // written to the same target that was validated; the uint type argument must match the
            // one used in CanUpdateHs488CableLength.
            return GpibCommandHelpers.UpdatePropertyForChoiceCommandAsync<uint>(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                GpibSymbols.Hs488CableLength);
        }

        /// <summary>
        /// Same pattern as the cable-length check, with the parallel poll duration tooltip, symbol
        /// and label pattern.
        /// </summary>
        internal static bool CanUpdateParallelPollDuration(
                                                        ICommandParameter parameter,
                                                        IEnumerable<IViewModel> selection,
                                                        ICompositionHost host,
                                                        DocumentEditSite site)
        {
            // The type argument, symbol and label pattern must stay consistent with
            // UpdateParallelPollDurationAsync, or the offered choices and the written value would
            // disagree.
            return GpibCommandHelpers.CanUpdatePropertyForChoiceCommand<uint>(
               parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
               LocalizedStrings.GpibParallelPollDurationCommand_Tooltip,
               GpibSymbols.ParallelPollDuration,
               () => GpibCommandHelpers.GenerateNumericRangeChoices(GpibSymbolLabelPattern.ParallelPollDuration));
        }

        /// <summary>
        /// Shell-facing wrapper; it ignores host and site like the other execute methods.
        /// </summary>
        private static void UpdateParallelPollDuration(
                                                        ICommandParameter parameter,
                                                        IEnumerable<IViewModel> selection,
                                                        ICompositionHost host,
                                                        DocumentEditSite site)
        {
            // Starts the update and keeps the task only to hand it off.
            var updateTask = UpdateParallelPollDurationAsync(parameter, selection);
            // The label passed here matches the method name so the discarded task can be told
            // apart from the others.
            AsyncHelpers.IgnoreAwait(updateTask, "UpdateParallelPollDuration");
        }

        /// <summary>
        /// Awaitable form of the parallel poll duration update.
        /// </summary>
        internal static Task UpdateParallelPollDurationAsync(
                                                        ICommandParameter parameter,
                                                        IEnumerable<IViewModel> selection)
        {
            // Writes the chosen uint to the ParallelPollDuration symbol of the first matching
            // selected item, or passes null when there is none.
            return GpibCommandHelpers.UpdatePropertyForChoiceCommandAsync<uint>(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                GpibSymbols.ParallelPollDuration);
        }

        /// <summary>
        /// Can-execute check for bus timing, built like the other combo-box checks.
        /// </summary>
        internal static bool CanUpdateBusTiming(
                                                ICommandParameter parameter,
                                                IEnumerable<IViewModel> selection,
                                                ICompositionHost host,
                                                DocumentEditSite site)
        {
            // The choices for bus timing come from its own label pattern, so adding a choice means
            // changing that pattern, not this call.
            return GpibCommandHelpers.CanUpdatePropertyForChoiceCommand<uint>(
               parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
               LocalizedStrings.GpibBusTimingCommand_Tooltip,
               GpibSymbols.BusTiming,
               () => GpibCommandHelpers.GenerateNumericRangeChoices(GpibSymbolLabelPattern.BusTiming));
        }

        /// <summary>
        /// Execute wrapper for bus timing; host and site are unused.
        /// </summary>
        private static void UpdateBusTiming(
                                            ICommandParameter parameter,
                                            IEnumerable<IViewModel> selection,
                                            ICompositionHost host,
                                            DocumentEditSite site)
        {
            // Starts the bus timing update without waiting for it.
            var updateTask = UpdateBusTimingAsync(parameter, selection);
            // Hands the running task to IgnoreAwait under the "UpdateBusTiming" label.
            AsyncHelpers.IgnoreAwait(updateTask, "UpdateBusTiming");
        }

        /// <summary>
        /// Awaitable form of the bus timing update.
        /// </summary>
        internal static Task UpdateBusTimingAsync(
                                                        ICommandParameter parameter,
                                                        IEnumerable<IViewModel> selection)
        {
            // Must use the same symbol and type argument as CanUpdateBusTiming.
            return GpibCommandHelpers.UpdatePropertyForChoiceCommandAsync<uint>(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                GpibSymbols.BusTiming);
        }

        /// <summary>
        /// Can-execute check for the check-box setting; unlike the combo-box checks it passes no
        /// choice generator.
        /// </summary>
        internal static bool CanUpdateAssertRenWhenSc(
                                                        ICommandParameter parameter,
                                                        IEnumerable<IViewModel> selection,
                                                        ICompositionHost host,
                                                        DocumentEditSite site)
        {
            // Non-generic helper because a check box has only two states, so there is no list of
            // values to offer.
            return GpibCommandHelpers.CanUpdatePropertyForCheckBoxCommand(
               parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
               LocalizedStrings.GpibAssertRenWhenScCommand_Tooltip,
               GpibSymbols.AssertRenWhenSc);
        }

        /// <summary>
        /// Execute wrapper for the check-box setting; host and site are unused.
        /// </summary>
        private static void UpdateAssertRenWhenSc(
                                                        ICommandParameter parameter,
                                                        IEnumerable<IViewModel> selection,
                                                        ICompositionHost host,
                                                        DocumentEditSite site)
        {
            // Starts the check-box update; the method returns before it completes.
            var updateTask = UpdateAssertRenWhenScAsync(parameter, selection);
            // Discards the task under the "UpdateAssertRenWhenSc" label, the same as the other
            // wrappers.
            AsyncHelpers.IgnoreAwait(updateTask, "UpdateAssertRenWhenSc");
        }

        /// <summary>
        /// Awaitable form of the check-box update, for callers that need to know when it has
        /// finished.
        /// </summary>
        internal static Task UpdateAssertRenWhenScAsync(
                                                        ICommandParameter parameter,
                                                        IEnumerable<IViewModel> selection)
        {
            // Targets the same first matching selected item and symbol as
            // CanUpdateAssertRenWhenSc, keeping the check and the write consistent.
            return GpibCommandHelpers.UpdatePropertyForCheckBoxCommandAsync(
                parameter,
                selection.OfType<IProvideSystemDocumentContent>().FirstOrDefault(),
                GpibSymbols.AssertRenWhenSc);
        }
    }
}
