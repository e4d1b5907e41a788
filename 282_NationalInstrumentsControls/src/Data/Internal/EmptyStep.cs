/*
 * Pipeline step that takes in its inputs and publishes one fixed value, null unless one is given,
 * to every output. Instances are shared through small per-size caches: ForInputSize builds steps
 * that only take inputs, ForOutputSize builds steps that only produce outputs, and Get picks the
 * cached step or creates a new one.
 */
namespace NationalInstruments.Controls.Data.Internal
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NationalInstruments;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;
    using NationalInstruments.DataInfrastructure;

    /// <summary>
    /// A <see cref="IPipelineStep"/> that produces no values (other than the value passed as <see cref="outputValue"/>).
    /// </summary>
    internal sealed class EmptyStep : IPipelineStep
    {
        /// <summary>
        /// Slot i holds the step of size i + 1, so sizes 1 to 9 are cached.
        /// </summary>
        private static readonly EmptyStep[] _smallInputCache = new EmptyStep[9];
        private static readonly EmptyStep[] _smallOutputCache = new EmptyStep[9];

        private readonly object _outputValue;

        public static EmptyStep ForInputSize(int inputSize)
        {
            return Get(inputSize, 0, _smallInputCache, null);
        }

        public static EmptyStep ForOutputSize(int outputSize, object value = null)
        {
            // Steps with a non-null value use an empty cache, so each call makes a new step and a
            // step carrying one value is never handed out for another.
            var cache = value is null ? _smallOutputCache : Controls.Internal.Default<EmptyStep>.EmptyArray;
            return Get(0, outputSize, cache, value);
        }

        public PipelineContractCollection Contracts { get; }

        public void Invoke(PipelineDataSet data)
        {
            var outputCount = data.OutputCount;

            // Inputs that implement IIndicateDisposed are passed to DisposeAll before the outputs
            // are published, because none of the inputs are forwarded by this step.
            data.ExtractAll<object>().OfType<IIndicateDisposed>()
                .DisposeAll();

            for (var outputIndex = 0; outputIndex < outputCount; outputIndex++)
            {
                data.Publish(outputIndex, _outputValue);
            }
        }

        public override string ToString()
        {
            var value = _outputValue is null ? null : ": " + _outputValue;
            return $"Empty: {Contracts.Summary}{value}";
        }

        private EmptyStep(int inputSize, int outputSize, object outputValue)
        {
            _outputValue = outputValue;
            var contract = new PipelineContract(inputSize, outputSize);
            Contracts = PipelineContractCollection.ForSingleContract(contract);
        }

        public static EmptyStep Get(int inputSize, int outputSize, EmptyStep[] cache, object outputValue)
        {
            // The key is only the larger of the two sizes, so any one cache must serve a single
            // direction. Size 0 gives index -1, for which ElementAtOrDefault returns null and
            // nothing is stored. Sizes above 9 also miss the cache, so both cases get a fresh step
            // on each call.
            var cacheIndex = Math.Max(inputSize, outputSize) - 1;
            var step = cache.ElementAtOrDefault(cacheIndex) ?? new EmptyStep(inputSize, outputSize, outputValue);

            if (cacheIndex >= 0 && cacheIndex < cache.Length)
            {
                cache[cacheIndex] = step;
            }

            return step;
        }
    }
}
