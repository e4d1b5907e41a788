using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// High/low editor of a digital output's reset value (the value written when logging stops). (Written new: the digital
    /// output channel's view model names it, no file declared it; in the form of its sibling SetOutputValueEnumCommand.)
    /// </summary>
    internal sealed class SetOutputResetValueEnumCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetOutputResetValueEnumCommand());

        private SetOutputResetValueEnumCommand()
            : base(ConsumerSubsystemChannel.ResetValueSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetOutputResetValueEnumCommand";
            LabelTitle = LocalizedStrings.ResetValue;
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection) => CommonCommands.DoubleHighLowChoiceParameters.Choices;
    }
}
