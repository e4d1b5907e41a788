/*
 * Supplies the timestamps for bridge offset calibration. For each selected view model it takes the
 * model behind it, keeps only bridge sensor models, and yields each one's offset calibration
 * timestamp to the base timestamp command. One shared instance is created on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class BridgeOffsetCalibratedCommand : CalculatedWithTooltipTimestampCommand
    {
        #region Singleton

        /// <summary>
        /// The first read runs the private constructor through the Lazy field, and every later read
        /// returns that same instance.
        /// </summary>
        public static ISelectionCommand Instance => _instance.Value;

        private BridgeOffsetCalibratedCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:BridgeOffsetCalibratedCommand";
        }

        private static readonly System.Lazy<ISelectionCommand> _instance =
            new System.Lazy<ISelectionCommand>(() => new BridgeOffsetCalibratedCommand());

        /// <summary>
        /// OfType drops models that are null or not BridgeSensorModel. The result has one timestamp
        /// per bridge sensor in the selection, or is empty when there are none.
        /// </summary>
        protected override IEnumerable<DateTime> GetTimestamps(IEnumerable<IViewModel> selection)
        {
            return selection
                .Select(vm => vm.Model)
                    .OfType<BridgeSensorModel>()
                        .Select(m => m.BridgeOffsetCalibrationTimestamp);
        }
        #endregion
    }
}
