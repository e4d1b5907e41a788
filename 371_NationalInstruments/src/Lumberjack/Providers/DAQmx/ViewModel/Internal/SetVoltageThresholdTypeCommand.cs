/*
 * Provides one shared choice command that sets a counter input's voltage threshold type. Its
 * choices depend on what is selected rather than on a fixed enum list. It also adds a behavior
 * tied to the terminal configuration being RSE.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetVoltageThresholdTypeCommand : EnumPropertySymbolCommand
    {
        private SetVoltageThresholdTypeCommand() :
            base(CounterInputModel.VoltageThresholdTypeSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = @"NI.FlexLogger.DAQmxCommands:SetVoltageThresholdTypeEnumCommand";
            LabelTitle = Resources.LocalizedStrings.VoltageThresholdType;
            AddBehavior(new EnableWhenTerminalConfigurationIsRseBehavior());
        }

        public static EnumPropertySymbolCommand Instance => _instance.Value;

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // Gathers the SupportedVoltageThresholdTypes of each selected CounterInputModel, one
            // collection per model, and passes them all to CreateEnumChoices to build the list of
            // offered choices.
            var models = this.GetSelectedModels<CounterInputModel>(selection).Select(m => m.SupportedVoltageThresholdTypes);
            return EnumExtensions.CreateEnumChoices(models);
        }

        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetVoltageThresholdTypeCommand());
    }
}
