using NationalInstruments.Controls.Shell;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the R0 (resistance at 0 degrees) of an RTD sensor, in ohms; shows the R0 range error that the sensor model
    /// reports under this command's id. (Written new: the RTD sensor model and view model name it, no file declared it.)
    /// </summary>
    internal sealed class SetRtdR0Command : PropertySymbolCommandWithErrors
    {
        public static PropertySymbolCommand Instance => _instance.Value;

        private static readonly System.Lazy<PropertySymbolCommand> _instance =
            new System.Lazy<PropertySymbolCommand>(() => new SetRtdR0Command());

        private SetRtdR0Command()
            : base(RtdSensorModel.R0Symbol, new StaticUnitBehavior(Unit.Ohms), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetRtdR0";
            LabelTitle = RtdSensorModel.R0Name;
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }
    }
}
