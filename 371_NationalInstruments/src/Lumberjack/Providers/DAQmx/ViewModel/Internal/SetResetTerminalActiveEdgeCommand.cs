/*
 * Provides one shared choice command that sets the active edge of an edge counter input's reset
 * terminal. Its constructor binds the model's active edge symbol and a dialog data model creator.
 * It then adds an error message behavior and a reset terminal behavior.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetResetTerminalActiveEdgeCommand : EnumPropertySymbolCommand
    {
        private SetResetTerminalActiveEdgeCommand() :
            base(EdgeCounterInputModel.ResetTerminalActiveEdgeSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = @"NI.FlexLogger.DAQmxCommands:SetResetTerminalActiveEdge";
            LabelTitle = Resources.LocalizedStrings.ActiveEdge;
            AddBehavior(new ErrorMessageByCommandIdBehavior());
            AddBehavior(new ResetTerminalEnabledBehavior());
        }

        public static EnumPropertySymbolCommand Instance => _instance.Value;

        /// <inheritdoc/>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // The selection is ignored, because the choices come straight from the Model.Edge enum
            // and are the same whatever is selected.
            return EnumExtensions.CreateChoices<Model.Edge>();
        }

        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetResetTerminalActiveEdgeCommand());
    }
}
