/*
 * Immutable pair of input and output counts that says how many values a pipeline step takes and
 * produces. The steps build one contract each and wrap it in a PipelineContractCollection.
 * Equality and hashing cover both counts, so contracts compare by value.
 */
namespace NationalInstruments.Controls.Data.Internal
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using NationalInstruments;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;

    /// <summary>
    /// Represents the contract for a <see cref="IPipelineStep"/>
    /// </summary>
    internal struct PipelineContract : IEquatable<PipelineContract>
    {
        /// <inheritdoc/>
        public override string ToString()
        {
            return $"Input={InputCount}, Output={OutputCount}";
        }

        public PipelineContract(int inputCount, int outputCount)
        {
            // Each count is passed to DalneLix.IsInRange together with the condition that it is
            // zero or more and a matching message.
            DalneLix.IsInRange(DalneLix.GuardParam(inputCount, nameof(inputCount)), inputCount >= 0, "Input count must be greater than or equal to zero.");
            DalneLix.IsInRange(DalneLix.GuardParam(outputCount, nameof(outputCount)), outputCount >= 0, "Output count must be greater than or equal to zero.");

            InputCount = inputCount;
            OutputCount = outputCount;
        }

        public int InputCount { get; }

        public int OutputCount { get; }

        public bool Equals(PipelineContract other)
        {
            return InputCount == other.InputCount && OutputCount == other.OutputCount;
        }

        public static bool operator ==(PipelineContract left, PipelineContract right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(PipelineContract left, PipelineContract right)
        {
            return !(left == right);
        }

        public override bool Equals(object obj)
        {
            return obj is PipelineContract && Equals((PipelineContract)obj);
        }

        public override int GetHashCode()
        {
            // The hash is the input hash times 33, XORed with the output hash, so swapping the two
            // counts usually changes it.
            var hash = FrameworkExtensions.SafeGetHashCode(InputCount);
            hash = ((hash << 5) + hash) ^ FrameworkExtensions.SafeGetHashCode(OutputCount);
            return hash;
        }
    }
}
