/*
 * Provides the shared choice command for a thermocouple sensor's type, edited through the dialog
 * data model. It sets no extra behaviors, and its choices come from the SupportedThermocoupleTypes
 * of the selected thermocouple sensors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetThermocoupleTypeCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetThermocoupleTypeCommand());
        private SetThermocoupleTypeCommand()
            : base(ThermocoupleSensorModel.ThermocoupleTypeSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetThermocoupleTypeEnumCommand";
            LabelTitle = LocalizedStrings.ThermocoupleType;
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // Only ThermocoupleSensorModel items in the selection count, so a selection with none
            // of them adds no supported type sets.
            return this.GetSelectedModels<ThermocoupleSensorModel>(selection).Select(m => m.SupportedThermocoupleTypes).CreateEnumChoices(true, null, null, false);
        }
    }
}
