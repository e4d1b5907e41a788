/*
 * Finds the other configured counter inputs on the same module that share a terminal with a given
 * counter input. A terminal counts as shared when it is their input terminal or, for an edge
 * counter, its reset terminal. Both Try methods start from GetOtherConfiguredCounterInputModels,
 * which climbs to the owning module and gathers the counter inputs of its configured channels,
 * leaving out the given one.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    /// <summary>
    /// Base of the rules that keep the settings of one terminal the same on every counter input of a module
    /// that reads it, as its input terminal or as an edge counter's reset terminal.
    /// </summary>
    internal abstract class CounterInputPerTerminalPropertiesBatchRule : BatchRule
    {
        protected bool TryGetOtherCounterInputModelsUsingSameTerminal(
            CounterInputModel counterInputModel,
            string terminal,
            out IEnumerable<CounterInputModel> otherModelsUsingTerminalForInput,
            out IEnumerable<EdgeCounterInputModel> otherModelsUsingTerminalForReset)
        {
            // Both results are built as lists, so the Any checks and the caller's later
            // enumeration see the same items.
            var others = GetOtherConfiguredCounterInputModels(counterInputModel);
            otherModelsUsingTerminalForInput = others.Where(c => c.InputTerminal == terminal).ToList();
            otherModelsUsingTerminalForReset = others.OfType<EdgeCounterInputModel>().Where(c => c.ResetInputTerminal == terminal).ToList();
            return otherModelsUsingTerminalForInput.Any() || otherModelsUsingTerminalForReset.Any();
        }

        protected bool TryGetOtherCounterInputModelsUsingAnySameTerminals(
            CounterInputModel counterInputModel,
            out IEnumerable<CounterInputModel> otherModelsUsingSameTerminals)
        {
            // A plain counter contributes only its input terminal; an edge counter also adds its
            // reset terminal. Another counter then matches on either side, so reset "PFI0" matches
            // another counter's input "PFI0".
            var terminals = new List<string> { counterInputModel.InputTerminal };
            if (counterInputModel is EdgeCounterInputModel edgeCounterInputModel)
            {
                terminals.Add(edgeCounterInputModel.ResetInputTerminal);
            }

            otherModelsUsingSameTerminals = GetOtherConfiguredCounterInputModels(counterInputModel)
                .Where(c => terminals.Contains(c.InputTerminal)
                    || (c is EdgeCounterInputModel e && terminals.Contains(e.ResetInputTerminal)))
                .ToList();
            return otherModelsUsingSameTerminals.Any();
        }

        private static List<CounterInputModel> GetOtherConfiguredCounterInputModels(CounterInputModel counterInputModel)
        {
            // A null model, or one with no module above it, gives an empty list, so both Try
            // methods return false.
            var module = counterInputModel?.GetFirstAncestorOfType<DAQmxModuleModel>();
            if (module == null)
            {
                return new List<CounterInputModel>();
            }

            // Only configured channels whose input is a counter count, and the given model itself
            // is left out.
            return module.InputChannelAdapters
                .Where(ca => ca.Configured)
                .Select(ca => ca.InputChannelModel.InputModel)
                .OfType<CounterInputModel>()
                .Where(c => c != counterInputModel)
                .ToList();
        }
    }
}
