/*
 * Offers a zero channel action for linear scales by specializing the generic calibration command
 * with LinearScaleApiModel. It provides the eligibility test, taken from the input channel view
 * model, and the zero calibration request sent to each model. The label, image and info tip set
 * how the action appears.
 */
using System;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Channel.Internal;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetScaleZeroChannelCommand : PerformCalibrationCommand<LinearScaleApiModel>
    {
        #region Singleton

        public static ISelectionCommand Instance => _instance.Value;

        private SetScaleZeroChannelCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetScaleZeroChannelCommand";
            LabelTitle = LocalizedStrings.ZeroChannel;
            SmallImageSource = CommandImages.ZeroChannelImage;
            // The info tip shares CanCalibrate, so its explanation follows the same CanZeroChannel
            // rule that enables the command.
            AddBehavior(new PerformCalibrationCommandDynamicInfoTipBehavior(CanCalibrate));
        }

        private static readonly System.Lazy<ISelectionCommand> _instance =
            new System.Lazy<ISelectionCommand>(() => new SetScaleZeroChannelCommand());

        protected override bool CanCalibrate(InputChannelViewModel inputChannelViewModel) => inputChannelViewModel.CanZeroChannel;

        protected override void PerformCalibration(LinearScaleApiModel model) => model.RequestZeroCalibration();

        #endregion
    }
}
