/*
 * Provides the shared choice command for an output's value, bound to the same
 * OutputModel.ValueSymbol as SetOutputValueCommand but offering a fixed high/low list instead of a
 * numeric entry.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Output;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetOutputValueEnumCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetOutputValueEnumCommand());
        private SetOutputValueEnumCommand()
            : base(OutputModel.ValueSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetOutputValueEnumCommand";
            LabelTitle = LocalizedStrings.Value;
            // This is the same enabling behavior that SetOutputValueCommand uses.
            AddBehavior(new EnableWhenAllSetpointControlledBehavior());
        }

        /// <summary>
        /// Ignores the selection: every call returns the same shared high/low choices, whichever
        /// channels are selected.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection) => CommonCommands.DoubleHighLowChoiceParameters.Choices;
    }
}
