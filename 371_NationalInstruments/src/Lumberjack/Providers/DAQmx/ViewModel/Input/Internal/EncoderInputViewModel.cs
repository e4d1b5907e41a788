/*
 * Shared base for encoder inputs. It hides auto range, electrical range and active edge from the
 * counter base and adds a decoding type selector to the Configuration tab. The two terminal hooks
 * replace the base's single input terminal with terminals A and B, one hook for the enum form and
 * one for the mapped PFI-line form. Terminal A reuses the inherited
 * SelectedInputTerminalPropertyChanged handler, while terminal B has its own handler that writes
 * the model inside a transaction.
 */
using System.Collections.Generic;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using LocalizedStrings = NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    internal abstract class EncoderInputViewModel : CounterInputViewModel
    {
        protected EncoderInputViewModel(EncoderInputModel model)
            : base(model)
        {
        }

        private EncoderInputModel Model => base.Model as EncoderInputModel;

        protected internal override bool AllowAutoRange => false;

        protected internal override bool ShowElectricalRange => false;

        protected internal override bool ShowActiveEdge => false;

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content comes first, and the decoding type is then added to the
            // Configuration tab.
            base.CreateCommandContent(context);

            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Configuration, NationalInstruments.Lumberjack.Core.Resources.LocalizedStrings.ConfigurationTabName))
            {
                context.AddEnumCommand(SetDecodingTypeCommand.Instance);
            }
        }

        protected override void CreateInputTerminalContent(ICommandPresentationContext context)
        {
            context.AddEnumCommand(SetInputTerminalACommand.Instance);
            context.AddEnumCommand(SetInputTerminalBCommand.Instance);
        }

        protected override void CreateMappedInputTerminalContent(ICommandPresentationContext context)
        {
            // Each lambda reads the model on every call, so both selectors show the current A and
            // B terminals as user aliases.
            AddMappedInputTerminalCommand(context,
                MappedInputTerminalCommands.SetInputTerminalACommand,
                LocalizedStrings.InputTerminalA,
                () => new List<string> {Model.GetUserAliasFromPfiLine(Model.InputTerminal)},
                SelectedInputTerminalPropertyChanged,
                false);
            AddMappedInputTerminalCommand(context,
                MappedInputTerminalCommands.SetInputTerminalBCommand,
                LocalizedStrings.InputTerminalB,
                () => new List<string> {Model.GetUserAliasFromPfiLine(Model.InputTerminalB)},
                SelectedInputTerminalBPropertyChanged,
                false);
        }

        private void SelectedInputTerminalBPropertyChanged(object sender, SelectedNodesEventArgs e)
        {
            // A selection that is not a PFI line is ignored, and InputTerminalB keeps its value.
            if (!TryGetPfiLineFromNode(e, out var inputTerminal))
                return;

            using (var transaction = Model.TransactionManager.BeginTransaction("update input terminal B"))
            {
                Model.InputTerminalB = inputTerminal;
                transaction.Commit();
            }
        }
    }
}
