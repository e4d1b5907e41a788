/*
 * Offers an offset null calibration action for bridge sensor selections by specializing the
 * generic calibration command with BridgeSensorModel. It supplies two things: the channel
 * eligibility check and the request sent to each model. The base class decides when each of these
 * is called.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class PerformOffsetNullCalibrationCommand : PerformCalibrationCommand<BridgeSensorModel>
    {
        #region Singleton

        public static ISelectionCommand Instance => _instance.Value;

        private PerformOffsetNullCalibrationCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:PerformOffsetNullCalibrationCommand";
            LabelTitle = LocalizedStrings.NullOffset_ConfigurationPopup;
            // Passing the CanCalibrate method group makes the info tip use the same
            // CanOffsetNullChannel rule that gates the command.
            AddBehavior(new PerformCalibrationCommandDynamicInfoTipBehavior(CanCalibrate));
        }

        private static readonly System.Lazy<ISelectionCommand> _instance =
            new System.Lazy<ISelectionCommand>(() => new PerformOffsetNullCalibrationCommand());

        protected override bool CanCalibrate(InputChannelViewModel inputChannelViewModel) => inputChannelViewModel.CanOffsetNullChannel;

        protected override void PerformCalibration(BridgeSensorModel model) => model.RequestOffsetNullCalibration();

        #endregion
    }
}
