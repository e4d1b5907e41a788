/*
 * Edits the external shunt resistor value on current shunt sensors and reports input errors
 * through PropertySymbolCommandWithErrors. The unit is fixed to ohms by StaticUnitBehavior rather
 * than read from the model.
 */
using NationalInstruments.Controls.Shell;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetShuntResistorValueCommand : PropertySymbolCommandWithErrors
    {
        #region Singleton

        public static PropertySymbolCommand Instance => _instance.Value;

        private SetShuntResistorValueCommand()
            : base(CurrentShuntSensorModel.ShuntResistorValueSymbol,
                new StaticUnitBehavior(Unit.Ohms), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetShuntResistorValue";
            LabelTitle = LocalizedStrings.ExternalShuntResistorValue;
            // Weight is set to 0.6 here, while the other commands shown leave it unset. How the
            // value is used is up to the base command.
            Weight = 0.6;
        }

        private static readonly System.Lazy<PropertySymbolCommand> _instance =
            new System.Lazy<PropertySymbolCommand>(() => new SetShuntResistorValueCommand());
        #endregion
    }
}
