/*
 * Provides the toolbar command that calculates shunt gain for the selected input channels that
 * support shunt calibration. Execute starts ExecuteAsync without awaiting it and keeps the task in
 * a static field, which IsExecuting reads. ExecuteAsync filters the selection and asks each
 * channel to calculate its gain inside one transaction call. It then shows the progress dialog,
 * waits for calibration to finish and selects the channels whose gain is missing or out of range.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class CalibrationToolBarCalculateShuntCommand : CalibrationToolBarCommand
    {
        public const string CommandId = "NI.CalibrationToolBarCommands:CalibrationToolbarCalculateShunt";

        public CalibrationToolBarCalculateShuntCommand() : base(new ShellRelayCommand.ExecuteHandler(Execute), new ShellRelayCommand.CanExecuteHandler(CanExecute))
        {
            UniqueId = CommandId;
            LabelTitle = LocalizedStrings.CalculateShuntGain;
        }

        /// <summary>
        /// True only while the task from the most recent Execute is still running; the field is
        /// static, so this state is shared by every instance of the command.
        /// </summary>
        internal static bool IsExecuting
        {
            get
            {
                return !_commandExecutionWork.IsCompleted;
            }
        }

        /// <summary>
        /// Passes the single-channel and multi-channel labels and the per-channel predicate to the
        /// base helper, so the same rule that filters channels in ExecuteAsync also decides whether
        /// the command is enabled.
        /// </summary>
        private static bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteToolBarCalibration<InputChannelViewModel>(parameter, host, site, Core.Resources.LocalizedStrings.Calculate, Core.Resources.LocalizedStrings.CalculateNChannels, CanShuntCalibrateChannel);
        }

        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The handler is synchronous, so the task is stored rather than awaited; a second
            // Execute replaces the stored task, and IsExecuting then tracks only the newer run.
            _commandExecutionWork = ExecuteAsync(parameter, host, site);
            _commandExecutionWork.IgnoreAwait();
        }

        /// <summary>
        /// Starts as a completed task so IsExecuting is false before the command has ever run.
        /// </summary>
        private static Task _commandExecutionWork = Task.CompletedTask;

        public static async Task ExecuteAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var tableViewModel = site.GetTableViewModel();
            // Selected channels that cannot be shunt calibrated are dropped here, so they are
            // neither calculated nor reported as failures. The list is materialized so that
            // calculation and result checks see the same channels.
            var channels = tableViewModel.GetSelectedChannelsOfType<InputChannelViewModel>().Where(c=> CanShuntCalibrateChannel(c)).ToList();

            await CalculateShuntGainAndWaitForCompletionAsync(channels, host, showDialogAction: () => ShowCalibrationProgressBarDialog(host, site, CalibrationCommandType.CalculateShuntGain));

            // Results are read only after the wait, once each channel's calculated gain and range
            // flag are settled.
            var shuntResults = GetShuntCalibrationResultsForChannels(channels);
            // Select the channels whose shunt gain could not be calculated.
            if (shuntResults.failureResults.Any())
            {
                tableViewModel.SelectChannelsInTable(shuntResults.failureResults);
            }
        }

        private static bool CanShuntCalibrateChannel(InputChannelViewModel channel) => channel.CanShuntCalibrateChannel;

        /// <summary>
        /// The order is: calculate, show the dialog, then wait. When there is no active subsystem
        /// owner, nothing is calculated, but the dialog is still shown and the wait still runs. A
        /// null showDialogAction skips the dialog.
        /// </summary>
        public static async Task CalculateShuntGainAndWaitForCompletionAsync(IReadOnlyCollection<InputChannelViewModel> channels, ICompositionHost host, Action showDialogAction)
        {
            CalculateShuntGainValuesForChannels(channels, host);

            showDialogAction?.Invoke();

            // Busy wait until the background calibration task completes. We specifically poll for completion
            // to account for scenarios where the task fails to initialize without calibration ever being performed.
            await AwaitCalibrationCompletedAsync(host);
        }

        private static void CalculateShuntGainValuesForChannels(IReadOnlyCollection<InputChannelViewModel> channels, ICompositionHost host)
        {
            // Without an active subsystem owner there is no transaction manager to run the work
            // in, so the method returns without touching any channel.
            var subsystemOwner = host.GetActiveChannelProcessingElementSubsystemOwner();
            if (subsystemOwner == null)
                return;

            // All channels are calculated inside a single top-level transaction call rather than
            // one call per channel.
            subsystemOwner.TransactionManager.TransactTopLevelAndDiscard("Calculate shunt gain adjustment values", () =>
            {
                foreach (var channel in channels)
                {
                    channel.CalculateShuntGain();
                }
            });
        }

        /// <summary>
        /// A channel succeeds only if its gain was calculated and is in range; all others fail,
        /// including channels that were never calculated. For example, with A (calculated, in
        /// range), B (calculated, out of range) and C (not calculated), the result is success [A]
        /// and failure [B, C]. Except yields distinct items, so duplicate input channels appear
        /// once in the failure list.
        /// </summary>
        public static (IReadOnlyCollection<InputChannelViewModel> successfulResults, IReadOnlyCollection<InputChannelViewModel> failureResults) GetShuntCalibrationResultsForChannels(IReadOnlyCollection<InputChannelViewModel> channels)
        {
            var successfulResults = channels.Where(c => c.HasCalculatedShuntGain && c.IsCalculatedShuntGainInRange).ToList();
            var failureResults = channels.Except(successfulResults).ToList();

            return (successfulResults, failureResults);
        }
    }
}
