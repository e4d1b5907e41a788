/*
 * Pipeline step that republishes a chosen subset of its inputs, possibly reordered or repeated,
 * and passes each input that no output reads to SafeDispose.
 */
namespace NationalInstruments.Controls.Data.Internal
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NationalInstruments;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;
    using NationalInstruments.DataInfrastructure;

    /// <summary>
    /// A <see cref="IPipelineStep"/> that filters the input values to the subset that will be consumed downstream.
    /// </summary>
    internal sealed class FilterStep : IPipelineStep
    {
        private readonly int[] _outputMap;
        private readonly int[] _unused;

        public FilterStep(int inputCount, ICollection<int> outputMap)
        {
            // The map is copied so that later changes to the caller's collection do not affect the
            // step.
            _outputMap = new int[outputMap.Count];
            outputMap.CopyTo(_outputMap, 0);

            // These are the inputs absent from the map; with 4 inputs and the map {2, 0} they are
            // 1 and 3. Except also removes duplicates, so an input mapped twice is published twice
            // but is never counted as unused.
            _unused = Enumerable.Range(0, inputCount).Except(_outputMap).ToArray();

            var contract = new PipelineContract(inputCount, _outputMap.Length);
            Contracts = PipelineContractCollection.ForSingleContract(contract);
        }

        public PipelineContractCollection Contracts { get; }

        public void Invoke(PipelineDataSet data)
        {
            var inputs = data.ExtractAll<object>();

            foreach (var index in _unused)
            {
                (inputs[index] as IIndicateDisposed).SafeDispose();
            }

            // Output i takes input _outputMap[i], so in the example output 0 gets input 2 and
            // output 1 gets input 0.
            for (var outputIndex = 0; outputIndex < _outputMap.Length; outputIndex++)
            {
                var inputIndex = _outputMap[outputIndex];
                var value = inputs[inputIndex];
                data.Publish(outputIndex, value);
            }
        }

        public override string ToString()
        {
            var unused = _unused.Length == 0 ? null : " – (" + string.Join(", ", _unused) + ")";
            return "Filter, {0}: {1}{2}".FormatWithCurrentCulture(Contracts.Summary, string.Join(", ", _outputMap), unused);
        }
    }
}
