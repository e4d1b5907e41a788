/*
 * Offset-null calibration command for the calibration toolbar. Its enabled state comes from the
 * base toolbar check with a per-channel CanOffsetNullChannel test. Running it offset nulls the
 * selected input channels that pass that test, shows a progress dialog, waits for calibration to
 * finish and then dismisses the toolbar. The public static helpers let other callers run the same
 * offset-null step, with or without waiting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class CalibrationToolBarOffsetNullCommand : CalibrationToolBarCommand
    {
        public const string CommandId = "NI.CalibrationToolBarCommands:CalibrationToolBarOffsetNull";

        public CalibrationToolBarOffsetNullCommand()
            : base(Execute, CanExecute)
        {
            UniqueId = CommandId;
        }

        private static bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteToolBarCalibration<InputChannelViewModel>(parameter, host, site,
                LocalizedStrings.Apply, LocalizedStrings.ApplyNChannels, CanOffsetNullChannel);
        }

        private static bool CanOffsetNullChannel(InputChannelViewModel channel)
        {
            return channel.CanOffsetNullChannel;
        }

        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Execute returns void, so the async work is started and not awaited, and Execute
            // returns before the channels finish calibrating.
            AsyncHelpers.IgnoreAwait(ExecuteAsync(parameter, host, site), "Execute");
        }

        private static async Task ExecuteAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The selection is filtered by the same predicate that CanExecute uses and copied with
            // ToList, so the set of channels is fixed before any channel is offset nulled.
            await OffsetNullChannelsAndWaitForCompletionAsync(site.GetTableViewModel().GetSelectedChannelsOfType<InputChannelViewModel>().Where(CanOffsetNullChannel).ToList(), host,
                () => ShowCalibrationProgressBarDialog(host, site, CalibrationCommandType.Offset));
            // This runs only after AwaitCalibrationCompletedAsync has returned, so the toolbar
            // stays open while calibration is in progress.
            AutoDismissCalibrationToolBar(host);
        }

        public static async Task OffsetNullChannelsAndWaitForCompletionAsync(IReadOnlyCollection<InputChannelViewModel> channels, ICompositionHost host, Action showDialogAction)
        {
            // The offsets start before the dialog is shown, and completion is awaited afterwards;
            // a null showDialogAction just skips the dialog.
            OffsetNullChannels(channels, host);
            showDialogAction?.Invoke();
            await AwaitCalibrationCompletedAsync(host);
        }

        public static void OffsetNullChannels(IReadOnlyCollection<InputChannelViewModel> channels, ICompositionHost host)
        {
            var model = host.GetActiveChannelProcessingElementSubsystemOwner();
            // With no active owner nothing is offset nulled, yet the async caller still shows its
            // dialog and awaits completion.
            if (model is null)
                return;
            model.TransactionManager.TransactTopLevelAndDiscard("Offset null channels", () =>
            {
                foreach (var channel in channels)
                {
                    channel.OffsetNullChannel();
                }
            });
        }
    }
}
