/*
 * Shunt calibration command for the calibration toolbar. Running it first calculates shunt gain
 * for the selected input channels that can be shunt calibrated, while an in-progress dialog is
 * shown. It then applies the calculated gain only to the channels that succeeded and reselects the
 * failed ones in the table. It dismisses the toolbar only if no shunt failures remain.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class CalibrationToolBarShuntCommand : CalibrationToolBarCommand
    {
        public const string CommandId = "NI.CalibrationToolBarCommands:CalibrationToolbarShunt";
        public CalibrationToolBarShuntCommand()
            : base(Execute, CanExecute)
        {
            UniqueId = CommandId;
        }

        private static bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return CanExecuteToolBarCalibration<InputChannelViewModel>(parameter, host, site,
                LocalizedStrings.Apply, LocalizedStrings.ApplyNChannels, CanShuntCalibrateChannel);
        }

        private static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            AsyncHelpers.IgnoreAwait(ExecuteAsync(parameter, host, site), "Execute");
        }

        private static async Task ExecuteAsync(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var tableViewModel = site.GetTableViewModel();
            // The list is copied with ToList so that the same channels feed the calculation, the
            // result split and the apply step.
            var channels = tableViewModel.GetSelectedChannelsOfType<InputChannelViewModel>().Where(CanShuntCalibrateChannel).ToList();

            await CalibrationToolBarCalculateShuntCommand.CalculateShuntGainAndWaitForCompletionAsync(channels, host,
                () => ShowCalibrationInProgressDialog(host, site));

            // Results are read only after the awaited calculation has finished.
            var (successfulChannels, failedChannels) = CalibrationToolBarCalculateShuntCommand.GetShuntCalibrationResultsForChannels(channels);

            CalibrationToolBarApplyShuntCommand.ApplyCalculatedShuntGainValuesForChannels(successfulChannels, host);
            if (failedChannels.Any())
            {
                // With no failures the table selection is left as it was.
                tableViewModel.SelectChannelsInTable(failedChannels);
            }

            // Dismissal depends on AnyExistingShuntFailures for the edit site, not on
            // failedChannels from this run.
            if (!CalibrationToolBarApplyShuntCommand.AnyExistingShuntFailures(site))
            {
                AutoDismissCalibrationToolBar(host);
            }
        }

        private static bool CanShuntCalibrateChannel(InputChannelViewModel channel)
        {
            return channel.CanShuntCalibrateChannel;
        }
    }
}
