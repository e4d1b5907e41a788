/*
 * Supplies the first point calibration timestamps of two-point scales. Each selected item's model
 * is kept only when it is a TwoPointScaleModel, and its FirstPointCalibrationTimestamp is passed
 * to the base timestamp command. No label is set here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class TwoPointCalibrationFirstPointCalibratedCommand : CalculatedWithTooltipTimestampCommand
    {
        #region Singleton

        public static ISelectionCommand Instance => _instance.Value;

        private TwoPointCalibrationFirstPointCalibratedCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:TwoPointCalibrationFirstPointCalibratedCommand";
        }

        private static readonly System.Lazy<ISelectionCommand> _instance =
            new System.Lazy<ISelectionCommand>(() => new TwoPointCalibrationFirstPointCalibratedCommand());

        /// <summary>
        /// The query is deferred, so each enumeration re-reads the current models. Null or
        /// non-matching models are dropped, and an empty selection yields nothing.
        /// </summary>
        protected override IEnumerable<DateTime> GetTimestamps(IEnumerable<IViewModel> selection)
        {
            return selection
                .Select(vm => vm.Model)
                    .OfType<TwoPointScaleModel>()
                        .Select(m => m.FirstPointCalibrationTimestamp);
        }
        #endregion
    }
}
