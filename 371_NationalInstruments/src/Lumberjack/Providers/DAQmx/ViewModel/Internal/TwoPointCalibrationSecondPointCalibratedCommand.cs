/*
 * Supplies the second point calibration timestamps of two-point scales. Each selected item's model
 * is kept only when it is a TwoPointScaleModel, and its SecondPointCalibrationTimestamp is passed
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
    internal sealed class TwoPointCalibrationSecondPointCalibratedCommand : CalculatedWithTooltipTimestampCommand
    {
        #region Singleton

        public static ISelectionCommand Instance => _instance.Value;

        private TwoPointCalibrationSecondPointCalibratedCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:TwoPointCalibrationSecondPointCalibratedCommand";
        }

        private static readonly System.Lazy<ISelectionCommand> _instance =
            new System.Lazy<ISelectionCommand>(() => new TwoPointCalibrationSecondPointCalibratedCommand());

        /// <summary>
        /// Filters the same way as the first point command and differs only in the timestamp read.
        /// A selection of two two-point scales yields two timestamps.
        /// </summary>
        protected override IEnumerable<DateTime> GetTimestamps(IEnumerable<IViewModel> selection)
        {
            return selection
                .Select(vm => vm.Model)
                    .OfType<TwoPointScaleModel>()
                        .Select(m => m.SecondPointCalibrationTimestamp);
        }
        #endregion
    }
}
