/*
 * Sets up a counter input's per-terminal settings when its input or reset terminal is moved to a
 * terminal that other counter inputs already use. Execute reads the new terminal name and asks the
 * base class which other models use that terminal as their input terminal and which use it as
 * their reset terminal. It then copies edge, voltage threshold and hysteresis from the first
 * match, preferring a model that uses the terminal as input. Digital filter settings are copied
 * afterwards from the first model across both groups, so the moved channel starts out matching the
 * channels it shares the terminal with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    internal class CounterInputPerTerminalPropertiesInitializeBatchRule : CounterInputPerTerminalPropertiesBatchRule
    {
        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            CounterInputModel counterInputModel = item.TargetElement as CounterInputModel;
            // Goes on only for an InputTerminal or ResetInputTerminal change on a model that
            // supports per-terminal properties; because of this guard, one of the two branches
            // below always sets the terminal.
            if (counterInputModel == null || !this._executeCommands.Contains(item.PropertyName) || !counterInputModel.SupportsPerTerminalProperties)
            {
                return;
            }
            // This is null when the target is not an edge counter input; it is read only for
            // ResetInputTerminal changes.
            EdgeCounterInputModel edgeCounterInputModel = counterInputModel as EdgeCounterInputModel;
            string terminal = string.Empty;
            if (item.PropertyName == "InputTerminal")
            {
                terminal = counterInputModel.InputTerminal;
            }
            else if (item.PropertyName == "ResetInputTerminal")
            {
                terminal = edgeCounterInputModel.ResetInputTerminal;
            }
            IEnumerable<CounterInputModel> otherModelsUsingTerminalForInput;
            IEnumerable<EdgeCounterInputModel> otherModelsUsingTerminalForReset;
            // When the base lookup reports no other users of the terminal, the model keeps its
            // current settings.
            if (!base.TryGetOtherCounterInputModelsUsingSameTerminal(counterInputModel, terminal, out otherModelsUsingTerminalForInput, out otherModelsUsingTerminalForReset))
            {
                return;
            }
            if (item.PropertyName == "InputTerminal")
            {
                CounterInputPerTerminalPropertiesInitializeBatchRule.InitializeInputTerminalProperties(counterInputModel, otherModelsUsingTerminalForInput, otherModelsUsingTerminalForReset);
            }
            else if (item.PropertyName == "ResetInputTerminal")
            {
                CounterInputPerTerminalPropertiesInitializeBatchRule.InitializeResetTerminalProperties(edgeCounterInputModel, otherModelsUsingTerminalForInput, otherModelsUsingTerminalForReset);
            }
            // Input users come before reset users, so First in the filter step picks an input user
            // whenever one exists.
            IEnumerable<CounterInputModel> otherCounterInputModelsUsingSameTerminal = Enumerable.Concat<CounterInputModel>(otherModelsUsingTerminalForInput, otherModelsUsingTerminalForReset);
            CounterInputPerTerminalPropertiesInitializeBatchRule.InitializeDigitalFilterProperties(counterInputModel, otherCounterInputModelsUsingSameTerminal);
        }

        private static void InitializeInputTerminalProperties(CounterInputModel counterInputModel, IEnumerable<CounterInputModel> otherCounterInputModelsUsingTerminalForInput, IEnumerable<EdgeCounterInputModel> otherCounterInputModelsUsingTerminalForReset)
        {
            // Example: if channel A already uses terminal T as input, channel B moved to T copies
            // A's edge, threshold and hysteresis; if T is only another model's reset terminal, B
            // takes that model's reset edge, reset threshold and reset hysteresis instead.
            if (otherCounterInputModelsUsingTerminalForInput.Any<CounterInputModel>())
            {
                CounterInputModel otherCounterInputModel = otherCounterInputModelsUsingTerminalForInput.First<CounterInputModel>();
                counterInputModel.ActiveEdge = otherCounterInputModel.ActiveEdge;
                counterInputModel.InputTerminalVoltageThreshold = otherCounterInputModel.InputTerminalVoltageThreshold;
                counterInputModel.InputTerminalHysteresis = otherCounterInputModel.InputTerminalHysteresis;
                return;
            }
            if (otherCounterInputModelsUsingTerminalForReset.Any<EdgeCounterInputModel>())
            {
                EdgeCounterInputModel edgeCounterInputModel = otherCounterInputModelsUsingTerminalForReset.First<EdgeCounterInputModel>();
                // The other model's reset-side values go into this model's input-side properties.
                counterInputModel.ActiveEdge = edgeCounterInputModel.ResetTerminalActiveEdge;
                counterInputModel.InputTerminalVoltageThreshold = edgeCounterInputModel.ResetTerminalVoltageThreshold;
                counterInputModel.InputTerminalHysteresis = edgeCounterInputModel.ResetTerminalHysteresis;
            }
        }

        /// <summary>
        /// This mirrors the input case for a moved reset terminal: an input user's input-side
        /// values, or else a reset user's reset-side values, go into this model's reset-side
        /// properties.
        /// </summary>
        private static void InitializeResetTerminalProperties(EdgeCounterInputModel edgeCounterInputModel, IEnumerable<CounterInputModel> otherCounterInputModelsUsingTerminalForInput, IEnumerable<EdgeCounterInputModel> otherCounterInputModelsUsingTerminalForReset)
        {
            if (otherCounterInputModelsUsingTerminalForInput.Any<CounterInputModel>())
            {
                CounterInputModel counterInputModel = otherCounterInputModelsUsingTerminalForInput.First<CounterInputModel>();
                edgeCounterInputModel.ResetTerminalActiveEdge = counterInputModel.ActiveEdge;
                edgeCounterInputModel.ResetTerminalVoltageThreshold = counterInputModel.InputTerminalVoltageThreshold;
                edgeCounterInputModel.ResetTerminalHysteresis = counterInputModel.InputTerminalHysteresis;
                return;
            }
            if (otherCounterInputModelsUsingTerminalForReset.Any<EdgeCounterInputModel>())
            {
                EdgeCounterInputModel otherEdgeCounterInputModel = otherCounterInputModelsUsingTerminalForReset.First<EdgeCounterInputModel>();
                edgeCounterInputModel.ResetTerminalActiveEdge = otherEdgeCounterInputModel.ResetTerminalActiveEdge;
                edgeCounterInputModel.ResetTerminalVoltageThreshold = otherEdgeCounterInputModel.ResetTerminalVoltageThreshold;
                edgeCounterInputModel.ResetTerminalHysteresis = otherEdgeCounterInputModel.ResetTerminalHysteresis;
            }
        }

        private static void InitializeDigitalFilterProperties(CounterInputModel counterInputModel, IEnumerable<CounterInputModel> otherCounterInputModelsUsingSameTerminal)
        {
            // Filter type and minimum pulse width are both taken from the same first model.
            counterInputModel.DigitalFilterModel.DigitalFilterType = otherCounterInputModelsUsingSameTerminal.First<CounterInputModel>().DigitalFilterModel.DigitalFilterType;
            counterInputModel.DigitalFilterModel.DigitalFilterMinimumPulseWidth = otherCounterInputModelsUsingSameTerminal.First<CounterInputModel>().DigitalFilterModel.DigitalFilterMinimumPulseWidth;
        }

        private readonly string[] _executeCommands = new string[] { "InputTerminal", "ResetInputTerminal" };
    }
}
