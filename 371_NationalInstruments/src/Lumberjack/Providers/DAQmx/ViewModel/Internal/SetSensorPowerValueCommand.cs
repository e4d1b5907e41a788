/*
 * Edits the excitation value of the selected channels through a single lazily built command. Units
 * come from ExcitationUnitBehavior and edits go through a dialog UI data model. An added behavior
 * flags values that fall outside the sensor power range.
 */
using System;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetSensorPowerValueCommand : PropertySymbolCommandWithErrors
    {
        /// <summary>
        /// Returns a singleton of the command.
        /// </summary>
        public static PropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetSensorPowerValueCommand"/> class.
        /// </summary>
        private SetSensorPowerValueCommand()
            : base(
                ExcitationModel.ExcitationValueSymbol,
                new ExcitationUnitBehavior(),
                DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetSensorPowerValue";
            LabelTitle = LocalizedStrings.SensorPowerValue;
            // Weight 3.2 follows the 3.1 given to SetSensorPowerTypeCommand, keeping the value
            // command just after the type command.
            Weight = 3.2;

            // The range check is added after base construction, on top of the unit behavior passed
            // to the base.
            AddBehavior(new SensorPowerRangeErrorBehavior());
        }

        /// <summary>
        /// The singleton instance of the command.
        /// </summary>
        private static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetSensorPowerValueCommand());
    }
}
