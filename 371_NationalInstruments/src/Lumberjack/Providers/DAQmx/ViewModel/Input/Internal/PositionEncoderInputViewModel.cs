/*
 * Adds Z-terminal and Z-phase controls to the Configuration tab after the encoder base content,
 * and serves both angular and linear position encoders. Legacy counters choose terminal Z through
 * a mapped PFI-line selector, and its callback writes the line back to the model inside a
 * transaction. Other counters use an enum command.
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
    internal class PositionEncoderInputViewModel : EncoderInputViewModel
    {
        public PositionEncoderInputViewModel(PositionEncoderInputModel model)
            : base(model)
        {
        }

        private PositionEncoderInputModel Model => base.Model as PositionEncoderInputModel;

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Configuration, NationalInstruments.Lumberjack.Core.Resources.LocalizedStrings.ConfigurationTabName))
            {
                // The legacy flag decides whether terminal Z is picked as a PFI line or through a
                // plain enum command; the Z phase selector is added in both cases.
                if (Model.IsLegacyCounter)
                {
                    AddMappedInputTerminalCommand(context,
                        MappedInputTerminalCommands.SetInputTerminalZCommand,
                        LocalizedStrings.InputTerminalZ,
                        () => new List<string> {Model.GetUserAliasFromPfiLine(Model.InputTerminalZ)},
                        SelectedInputTerminalZPropertyChanged,
                        true);
                }
                else
                {
                    context.AddEnumCommand(SetInputTerminalZCommand.Instance);
                }

                context.AddEnumCommand(SetZPhaseCommand.Instance);
            }
        }

        private void SelectedInputTerminalZPropertyChanged(object sender, SelectedNodesEventArgs e)
        {
            // A selection that does not resolve to a PFI line is ignored, and InputTerminalZ keeps
            // its value.
            if (!TryGetPfiLineFromNode(e, out var inputTerminalZ))
                return;

            using (var transaction = Model.TransactionManager.BeginTransaction("update input terminal z"))
            {
                Model.InputTerminalZ = inputTerminalZ;
                transaction.Commit();
            }
        }
    }
}
