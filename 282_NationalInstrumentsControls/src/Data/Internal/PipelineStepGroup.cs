/*
 * Groups pipeline steps under one name shown with a " Group" suffix and merges the steps'
 * contracts with PipelineContractCollection.ForGroup; step storage and invocation come from
 * AggregateStepBase.
 */
using System.Collections.Generic;

namespace NationalInstruments.Controls.Data.Internal
{
    internal class PipelineStepGroup : AggregateStepBase
    {
        public PipelineStepGroup(string name, IEnumerable<IPipelineStep> steps)
            : base(name, steps)
        {
        }

        public PipelineStepGroup(string name, params IPipelineStep[] steps)
            : base(name, steps)
        {
        }

        protected override string GetDisplayName(string name)
        {
            return name + " Group";
        }

        protected override PipelineContractCollection AggregateContracts(IEnumerable<PipelineContractCollection> contracts)
        {
            return PipelineContractCollection.ForGroup(contracts);
        }
    }
}
