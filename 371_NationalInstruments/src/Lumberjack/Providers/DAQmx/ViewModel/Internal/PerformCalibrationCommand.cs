/*
 * Provides a base for shell commands that request calibration on the selected configuration models
 * of type T. Execute collects the selected models and calls PerformCalibration on each inside one
 * transaction. CanExecute enables the command only when four things hold: the base check passes,
 * no calibration is running, calibration mode is off, and every selected input channel passes
 * CanCalibrate. Subclasses supply both hooks.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Shell;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class PerformCalibrationCommand<T> : ShellSelectionCommand where T : ConfigurationModel
    {
        public override sealed void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var models = this.GetSelectedModels<T>(selection);
            // With no matching models there is nothing to request, so no transaction is opened.
            if (!models.Any())
            {
                return;
            }

            // All selected models are handled inside this single transaction named "Set
            // calibration request".
            this.TransactWithPostTransactionOnUIIfNecessary(selection, "Set calibration request", () => models.ForEach(model => PerformCalibration(model)));
        }

        public override sealed bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var calibrationStateObserverEnvoyService = host.GetCalibrationStateObserverEnvoyService();
            // A missing observer service counts as no calibration in progress, so it does not
            // block the command.
            var calibrationInProgress = calibrationStateObserverEnvoyService?.CalibrationInProgress ?? false;

            var calibrationModeEnvoyService = host.GetCalibrationModeEnvoyService();
            // Likewise, a missing mode service counts as calibration mode being off.
            var isCalibrationModeEnabled = calibrationModeEnvoyService?.IsCalibrationModeEnabled ?? false;

            var selectedChannels = selection.OfType<InputChannelViewModel>().ToList();

            // All returns true for an empty list, so a selection with no input channels passes
            // this check.
            bool isEverythingCalibratable = selectedChannels.All(s => CanCalibrate(s));

            return base.CanExecute(parameter, selection, host, site) && !calibrationInProgress && !isCalibrationModeEnabled && isEverythingCalibratable;
        }

        protected abstract bool CanCalibrate(InputChannelViewModel inputChannelViewModel);

        protected abstract void PerformCalibration(T model);
    }
}
