/*
 * Base for steps that map each input to one output at the same index. The contract has equal input
 * and output counts, and Invoke extracts every input in order, asserts it is a TInput, passes it
 * to Process and publishes the result at that index.
 */
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data.Internal
{
    internal abstract class SimpleStep<TInput> : IPipelineStep
    {
        protected SimpleStep(int count)
        {
            var contract = new PipelineContract(count, count);
            Contracts = PipelineContractCollection.ForSingleContract(contract, false);
        }

        public PipelineContractCollection Contracts { get; private set; }

        public override string ToString()
        {
            return "{0}: {1}".FormatWithCurrentCulture(GetType().GetDisplayNameWithoutSuffix(typeof(IPipelineStep)), Contracts.Summary);
        }

        protected abstract object Process(TInput input);

        public void Invoke(PipelineDataSet data)
        {
            var count = data.InputCount;
            for (var i = 0; i < count; ++i)
            {
                var input = data.Extract(i).AssertType<TInput>();
                var output = Process(input);
                data.Publish(i, output);
            }
        }
    }
}
