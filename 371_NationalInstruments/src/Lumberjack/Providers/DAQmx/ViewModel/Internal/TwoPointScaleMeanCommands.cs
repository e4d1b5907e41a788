using System;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    // Written new: the two-point scale view model names these calibrations, no file declared them (in the form of
    // their base TwoPointScaleCalibrationCommand, which holds the label, image and request).

    /// <summary>
    /// Sets the first point's prescaled value from the mean of the channel's readings.
    /// </summary>
    internal sealed class TwoPointScaleMeanFirstPointCommand : TwoPointScaleCalibrationCommand
    {
        public static ShellSelectionCommand Instance => _instance.Value;
        private static readonly Lazy<ShellSelectionCommand> _instance = new Lazy<ShellSelectionCommand>(() => new TwoPointScaleMeanFirstPointCommand());

        private TwoPointScaleMeanFirstPointCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:TwoPointScaleMeanFirstPoint";
        }

        protected override TwoPointScalePointNumber PointNumber => TwoPointScalePointNumber.First;
    }

    /// <summary>
    /// Sets the second point's prescaled value from the mean of the channel's readings.
    /// </summary>
    internal sealed class TwoPointScaleMeanSecondPointCommand : TwoPointScaleCalibrationCommand
    {
        public static ShellSelectionCommand Instance => _instance.Value;
        private static readonly Lazy<ShellSelectionCommand> _instance = new Lazy<ShellSelectionCommand>(() => new TwoPointScaleMeanSecondPointCommand());

        private TwoPointScaleMeanSecondPointCommand()
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:TwoPointScaleMeanSecondPoint";
        }

        protected override TwoPointScalePointNumber PointNumber => TwoPointScalePointNumber.Second;
    }
}
