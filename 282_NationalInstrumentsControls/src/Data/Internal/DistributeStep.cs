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

    /// <summary>
    /// A <see cref="IPipelineStep"/> that distributes array values throughout the pipeline based on its successor contracts.
    /// </summary>
    /// <remarks>
    /// Array values are interpreted as a "series" of values to be published up-pipeline.
    /// If a <see cref="ICollection"/> isn't present, the default value is published instead.
    /// </remarks>
    internal sealed class DistributeStep : IPipelineStep
    {
        /// <summary>
        /// Each successor input gets a one-input slot, and that slot fans out to as many outputs as
        /// the successor consumes. For example, successors expecting 3 and 2 inputs give group
        /// contracts of 1→3 and 1→2.
        /// </summary>
        public DistributeStep(PipelineContractCollection successorContracts)
        {
            var childContracts = new PipelineContractCollection[successorContracts.Count];
            for (var readIndex = 0; readIndex < childContracts.Length; readIndex++)
            {
                var readContract = successorContracts[readIndex];
                var writeContract = new PipelineContract(1, readContract.InputCount);
                childContracts[readIndex] = PipelineContractCollection.ForSingleContract(writeContract);
            }

            Contracts = PipelineContractCollection.ForGroup(childContracts);
        }

        public PipelineContractCollection Contracts { get; }

        /// <summary>
        /// writeIndex runs across all groups, so the outputs of one group follow directly after
        /// those of the previous group.
        /// </summary>
        public void Invoke(PipelineDataSet data)
        {
            var writeIndex = 0;
            for (var readIndex = 0; readIndex < Contracts.Count; readIndex++)
            {
                var readContract = Contracts[readIndex];

                if (data.Extract(readIndex).AssertTypeOrNull<ICollection>() is ICollection values)
                {
                    // Elements are published in enumeration order, one for each expected output;
                    // missing elements are published as null.
                    var enumerator = values.GetEnumerator();
                    for (var subIndex = 0; subIndex < readContract.OutputCount; subIndex++)
                    {
                        data.Publish(writeIndex, enumerator.MoveNext() ? enumerator.Current : null);
                        writeIndex++;
                    }
                }
                else
                {
                    // A missing or non-collection input is replaced with nulls, one for each
                    // expected output, so later groups still land at the right indices.
                    for (var subIndex = 0; subIndex < readContract.OutputCount; subIndex++)
                    {
                        data.Publish(writeIndex, null);
                        writeIndex++;
                    }
                }
            }
        }

        public override string ToString()
        {
            return "Distribute {0}: {1}".FormatWithCurrentCulture(Contracts.Count, string.Join(", ", Contracts.Select(c => c.OutputCount)));
        }
    }
}
