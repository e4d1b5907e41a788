/*
 * Pipeline step whose contract has equal input and output counts and whose Invoke leaves all the
 * work to the data set's PassThru.
 */
namespace NationalInstruments.Controls.Data.Internal
{
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using NationalInstruments;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Restricted;

    /// <summary>
    /// A <see cref="IPipelineStep"/> that simply passes values directly between a single input and output.
    /// </summary>
    internal sealed class PassThruStep : IPipelineStep
    {
        private static readonly PassThruStep[] _smallContractCache = new PassThruStep[9];

        public static PassThruStep ForContractSize(int contractSize)
        {
            // Steps are shared by size: sizes 1 to 9 are cached in slots 0 to 8. Size 0 (index -1)
            // and sizes above 9 get a new step on each call, because ElementAtOrDefault returns
            // null for them and the range check skips storing.
            var cacheIndex = contractSize - 1;
            var step = _smallContractCache.ElementAtOrDefault(cacheIndex) ?? new PassThruStep(contractSize);

            if (cacheIndex >= 0 && cacheIndex < _smallContractCache.Length)
            {
                _smallContractCache[cacheIndex] = step;
            }

            return step;
        }

        public PipelineContractCollection Contracts { get; }

        public void Invoke(PipelineDataSet data)
        {
            data.PassThru();
        }

        public override string ToString()
        {
            // Input and output counts are equal, so the summary's input count is the size.
            return "PassThru: Size={0}".FormatWithCurrentCulture(Contracts.Summary.InputCount);
        }

        private PassThruStep(int contractSize)
        {
            var contract = new PipelineContract(contractSize, contractSize);
            Contracts = PipelineContractCollection.ForSingleContract(contract);
        }
    }
}
