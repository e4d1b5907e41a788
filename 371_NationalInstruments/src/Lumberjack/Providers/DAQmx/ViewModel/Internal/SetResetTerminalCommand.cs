/*
 * Provides one shared command for choosing the reset terminal of an edge counter input. It takes
 * its terminal list from SetInputTerminalEnumCommand and puts an extra None entry in front of that
 * list.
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
    internal sealed class SetResetTerminalCommand : SetInputTerminalEnumCommand
    {
        private SetResetTerminalCommand() :
            base(EdgeCounterInputModel.ResetInputTerminalSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = @"NI.FlexLogger.DAQmxCommands:SetResetTerminalEnumCommand";
            LabelTitle = Resources.LocalizedStrings.ResetTerminal;
            AddBehavior(new ErrorMessageByCommandIdBehavior());
        }

        public static EnumPropertySymbolCommand Instance => _instance.Value;

        /// <inheritdoc/>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // ToList copies the base choices into a list so an entry can be inserted. For example,
            // base choices A and B become None, A, B.
            var list = base.GetChoices(selection).ToList();
            // The None choice goes first, with a null second argument and the localized None text
            // as its label.
            list.Insert(0, new ChoiceCommandParameterChoice((object)"None", null, Resources.LocalizedStrings.None));
            return list;
        }

        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetResetTerminalCommand());
    }
}
