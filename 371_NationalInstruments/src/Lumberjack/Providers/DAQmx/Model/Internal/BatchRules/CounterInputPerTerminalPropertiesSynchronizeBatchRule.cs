/*
 * Copies a change to one per-terminal setting (active edge, voltage threshold or hysteresis) from
 * a counter input to every other counter input that shares that terminal. Execute uses the
 * property name to decide whether the input or the reset terminal changed, then reads that side's
 * terminal and current values. It gets the other users of the terminal from the base class and
 * writes only the changed kind of setting to each one. Each model receives the value on its input
 * side or reset side, according to how it uses the terminal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class ThresholdSynchronizeBatchRuleFactory : BatchRuleFactory<CounterInputPerTerminalPropertiesSynchronizeBatchRule>
    {
    }

    internal class CounterInputPerTerminalPropertiesSynchronizeBatchRule : CounterInputPerTerminalPropertiesBatchRule
    {
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Six property names qualify; any other change returns at once.
            IEnumerable<string> terminalPropertyNames = this._inputTerminalPropertyNames.Concat(this._resetTerminalPropertyNames);
            CounterInputModel counterInputModel;
            if ((counterInputModel = item.TargetElement as CounterInputModel) == null || !terminalPropertyNames.Contains(item.PropertyName))
            {
                return;
            }
            // These defaults are placeholders: the guard above ensures that one of the two
            // branches below fills them.
            string terminal = string.Empty;
            Edge activeEdge = Edge.Rising;
            double voltageThreshold = 0.0;
            double hysteresis = 0.0;
            if (this._inputTerminalPropertyNames.Contains(item.PropertyName))
            {
                terminal = counterInputModel.InputTerminal;
                activeEdge = counterInputModel.ActiveEdge;
                voltageThreshold = counterInputModel.InputTerminalVoltageThreshold;
                hysteresis = counterInputModel.InputTerminalHysteresis;
            }
            else if (this._resetTerminalPropertyNames.Contains(item.PropertyName))
            {
                // Reset-side names are read through EdgeCounterInputModel, which holds the reset
                // terminal properties.
                EdgeCounterInputModel edgeCounterInputModel = (EdgeCounterInputModel)counterInputModel;
                terminal = edgeCounterInputModel.ResetInputTerminal;
                activeEdge = edgeCounterInputModel.ResetTerminalActiveEdge;
                voltageThreshold = edgeCounterInputModel.ResetTerminalVoltageThreshold;
                hysteresis = edgeCounterInputModel.ResetTerminalHysteresis;
            }
            IEnumerable<CounterInputModel> otherModelsUsingTerminalForInput;
            IEnumerable<EdgeCounterInputModel> otherModelsUsingTerminalForReset;
            if (!base.TryGetOtherCounterInputModelsUsingSameTerminal(counterInputModel, terminal, out otherModelsUsingTerminalForInput, out otherModelsUsingTerminalForReset))
            {
                return;
            }
            // Models that use the terminal as input receive the value in their input-side
            // properties, whichever side it came from.
            foreach (CounterInputModel otherCounterInputModel in otherModelsUsingTerminalForInput)
            {
                if (this._activeEdgePropertyNames.Contains(item.PropertyName))
                {
                    otherCounterInputModel.ActiveEdge = activeEdge;
                }
                else if (this._voltageThresholdPropertyNames.Contains(item.PropertyName))
                {
                    otherCounterInputModel.InputTerminalVoltageThreshold = voltageThreshold;
                }
                else
                {
                    // This branch is reached only for InputTerminalHysteresis or
                    // ResetTerminalHysteresis, the remaining qualifying names.
                    otherCounterInputModel.InputTerminalHysteresis = hysteresis;
                }
            }
            // Example: setting ResetTerminalVoltageThreshold to 1.4 on an edge counter input whose
            // reset terminal is T writes 1.4 to InputTerminalVoltageThreshold on models using T as
            // input, and to ResetTerminalVoltageThreshold on models using T as reset.
            foreach (EdgeCounterInputModel otherEdgeCounterInputModel in otherModelsUsingTerminalForReset)
            {
                if (this._activeEdgePropertyNames.Contains(item.PropertyName))
                {
                    otherEdgeCounterInputModel.ResetTerminalActiveEdge = activeEdge;
                }
                else if (this._voltageThresholdPropertyNames.Contains(item.PropertyName))
                {
                    otherEdgeCounterInputModel.ResetTerminalVoltageThreshold = voltageThreshold;
                }
                else
                {
                    otherEdgeCounterInputModel.ResetTerminalHysteresis = hysteresis;
                }
            }
        }

        private readonly string[] _inputTerminalPropertyNames = new string[] { "ActiveEdge", "InputTerminalVoltageThreshold", "InputTerminalHysteresis" };

        private readonly string[] _resetTerminalPropertyNames = new string[] { "ResetTerminalActiveEdge", "ResetTerminalVoltageThreshold", "ResetTerminalHysteresis" };

        /// <summary>
        /// These two lists choose the kind of setting to copy, whichever side the change came from.
        /// </summary>
        private readonly string[] _activeEdgePropertyNames = new string[] { "ActiveEdge", "ResetTerminalActiveEdge" };

        private readonly string[] _voltageThresholdPropertyNames = new string[] { "InputTerminalVoltageThreshold", "ResetTerminalVoltageThreshold" };
    }
}
