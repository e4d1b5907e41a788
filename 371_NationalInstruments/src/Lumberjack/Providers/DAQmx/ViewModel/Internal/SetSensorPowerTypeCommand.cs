using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the sensor power type of selected channels.
    /// </summary>
    internal sealed class SetSensorPowerTypeCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// Returns a singleton of the command.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetSensorPowerTypeCommand"/> class.
        /// </summary>
        private SetSensorPowerTypeCommand() :
            base(PoweredSensorApiModel.SensorPowerTypeSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            // The power type choices come from the SupportedSensorPowerTypes of each selected
            // PoweredSensorApiModel, and each choice gets its description through the description
            // converter. Any other selected item adds no choices.
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetSensorPowerTypeEnumCommand";
            LabelTitle = LocalizedStrings.SensorPowerType;
            // 3.1 sits just below the 3.2 given to SetSensorPowerValueCommand. Keep that gap if
            // either weight changes.
            Weight = 3.1;
        }

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection) =>
            // ReSharper disable once SuspiciousTypeConversion.Global
            this.GetSelectedModels<PoweredSensorApiModel>(selection)
                .Select(m => m.SupportedSensorPowerTypes)
                .CreateEnumChoices<SensorPowerType>(
                    withDescriptionConverter: true);

        /// <summary>
        /// The singleton instance of the command.
        /// </summary>
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetSensorPowerTypeCommand());
    }
}
