/*
 * Defines a choice command for the pull-up resistor behavior of the selected counter inputs,
 * shared through a lazily built instance. The command carries
 * EnableWhenTerminalConfigurationIsRseBehavior. GetChoices builds its enum choices from each
 * selected CounterInputModel's supported logic level behaviors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetPullUpResistorBehaviorCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// The command writes PullUpResistorBehaviorSymbol, but the values it offers come from
        /// SupportedLogicLevelBehaviors in GetChoices.
        /// </summary>
        private SetPullUpResistorBehaviorCommand() : base(CounterInputModel.PullUpResistorBehaviorSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetPullUpResistorEnabledEnumCommand";
            LabelTitle = LocalizedStrings.EnablePullUpResistor;
            AddBehavior(new EnableWhenTerminalConfigurationIsRseBehavior());
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            var logicLevelBehaviors = this.GetSelectedModels<CounterInputModel>(selection)
                                          .Select(m => m.SupportedLogicLevelBehaviors);

            // CreateEnumChoices is called here without displayNone, unlike in the digital filter
            // type command.
            return logicLevelBehaviors.CreateEnumChoices();
        }

        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetPullUpResistorBehaviorCommand());
    }
}
