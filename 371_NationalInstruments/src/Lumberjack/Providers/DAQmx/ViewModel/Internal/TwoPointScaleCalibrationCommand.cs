/*
 * Defines a two-point scale calibration command for TwoPointScaleModel. For each selected model,
 * it requests calibration of the point that the subclass names in PointNumber, using the mean
 * operation. Enablement is decided per channel by the view model's two-point capability flag.
 */
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal abstract class TwoPointScaleCalibrationCommand : PerformCalibrationCommand<TwoPointScaleModel>
    {
        protected abstract TwoPointScalePointNumber PointNumber { get; }

        protected TwoPointScaleCalibrationCommand()
        {
            LabelTitle = LocalizedStrings.TwoPointCalibrationFromAverage;
            SmallImageSource = CommandImages.CalibrationFromAverageImage;
            // The info-tip behavior gets the same CanCalibrate predicate that CanExecute applies
            // to each selected channel.
            AddBehavior(new PerformCalibrationCommandDynamicInfoTipBehavior(CanCalibrate));
        }

        protected override bool CanCalibrate(InputChannelViewModel inputChannelViewModel)
        {
            return inputChannelViewModel.CanTwoPointCalibrateChannel;
        }

        protected override void PerformCalibration(TwoPointScaleModel model)
        {
            // This runs inside the single transaction that Execute opens for all selected models.
            model.RequestCalibration(PointNumber, CalibrationRequestOperation.Mean);
        }
    }
}
