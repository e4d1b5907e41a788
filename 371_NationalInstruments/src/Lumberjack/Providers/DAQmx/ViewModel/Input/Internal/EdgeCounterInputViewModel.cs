/*
 * Configures an edge-counting counter input on top of CounterInputViewModel, with auto range and
 * electrical range hidden. After the base content, CreateCommandContent adds reset-terminal
 * controls to the Advanced tab. Legacy counters choose the reset terminal through a mapped
 * PFI-line selector, and its callback writes the chosen line back to the model inside a
 * transaction. Other counters use a plain enum command. The threshold and hysteresis fields appear
 * only when the inherited per-terminal flags allow them.
 */
using System.Collections.Generic;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.CBSCommon.Controls.Factories;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using LocalizedStrings = NationalInstruments.Lumberjack.Providers.DAQmx.Resources.LocalizedStrings;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Input.Internal
{
    internal sealed class EdgeCounterInputViewModel : CounterInputViewModel
    {
        public EdgeCounterInputViewModel(EdgeCounterInputModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Together with the next override, this hides two pieces of range UI that the counter base
        /// would otherwise show.
        /// </summary>
        protected internal override bool AllowAutoRange => false;

        protected internal override bool ShowElectricalRange => false;

        private EdgeCounterInputModel Model => base.Model as EdgeCounterInputModel;

        /// <inheritdoc/>
        public override IEnumerable<string> PropertiesCausingRefresh =>
            new List<string>(base.PropertiesCausingRefresh) {"ResetTerminalVoltageThreshold"};

        /// <inheritdoc/>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Advanced, AdvancedConfigurationTabDefinition.Instance.Name))
            {
                // The legacy flag chooses between selecting a PFI line and using a plain enum
                // command for the reset terminal.
                if(Model.IsLegacyCounter)
                {
                    // The lambda reads the model each time it is called, so the selector shows the
                    // current reset terminal as its user alias. The final true argument differs
                    // from the encoder A/B selectors, which pass false.
                    AddMappedInputTerminalCommand(context,
                        MappedInputTerminalCommands.SetResetTerminalCommand,
                        LocalizedStrings.ResetTerminal,
                        () => new List<string> {Model.GetUserAliasFromPfiLine(Model.ResetInputTerminal)},
                        SelectedResetTerminalPropertyChanged,
                        true);
                }
                else
                {
                    context.AddEnumCommand(SetResetTerminalCommand.Instance);
                }

                // The reset value, warning text and active edge commands are added for both legacy
                // and non-legacy counters.
                context.Add(SetPFIResetValueCommand.Instance, SetPFIResetValueCommand.VisualFactory);
                context.Add(ResetTerminalPropertiesWarningTextCommand.Instance, TerminalPropertiesWarningTextCommand.VisualFactory);
                context.AddEnumCommand(SetResetTerminalActiveEdgeCommand.Instance);
                if (ShowPerTerminalVoltageThreshold)
                    context.Add(SetResetTerminalVoltageThresholdCommand.Instance, ErrorNumericTextBoxFactory.ForConfigurationPane);
                if (ShowPerTerminalHysteresis)
                    context.Add(SetResetTerminalHysteresisCommand.Instance, ErrorNumericTextBoxFactory.ForConfigurationPane);
            }
        }

        private void SelectedResetTerminalPropertyChanged(object sender, SelectedNodesEventArgs e)
        {
            // A selection that does not resolve to a PFI line is ignored and leaves the model
            // unchanged.
            if (!TryGetPfiLineFromNode(e, out var pfi))
                return;

            using (var transaction = Model.TransactionManager.BeginTransaction("update reset terminal"))
            {
                Model.ResetInputTerminal = pfi;
                transaction.Commit();
            }
        }
    }
}
