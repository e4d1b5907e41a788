/*
 * Runs a list of steps as one sequence: Invoke wraps the aggregated steps in a subset sequence
 * scope on the data set, contracts are combined with ForSequence, and names get a " Sequence"
 * suffix. ApplyTimer rebuilds the coordinator with each step wrapped in a TimedStep, recursing
 * into nested coordinators and looking up each stopwatch by a name derived from the step.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Data.Internal
{
    internal class SequenceCoordinator : AggregateStepBase
    {
        public SequenceCoordinator(string name, IEnumerable<IPipelineStep> steps)
            : base(name, steps)
        {
        }

        public SequenceCoordinator(string name, params IPipelineStep[] steps)
            : base(name, steps)
        {
        }

        public static SequenceCoordinator CreateWithoutNullSteps(string name, params IPipelineStep[] steps)
        {
            return CreateWithoutNullSteps(name, steps.AsEnumerable());
        }

        /// <summary>
        /// Null entries are dropped before the coordinator is built.
        /// </summary>
        public static SequenceCoordinator CreateWithoutNullSteps(string name, IEnumerable<IPipelineStep> steps)
        {
            return new SequenceCoordinator(name, steps.WhereNotNull());
        }

        public override void Invoke(PipelineDataSet data)
        {
            // The whole run happens inside one sequence scope, so outputs published by one step
            // become inputs for the next. If the token already has an open sequence, the scope is
            // null and the outer sequence stays in charge.
            using (data.BeginExtractSubsetSequence())
            {
                base.Invoke(data);
            }
        }

        protected override string GetDisplayName(string name)
        {
            return name + " Sequence";
        }

        protected override PipelineContractCollection AggregateContracts(IEnumerable<PipelineContractCollection> contracts)
        {
            return PipelineContractCollection.ForSequence(contracts);
        }

        /// <summary>
        /// With no timer manager this returns itself. Otherwise it returns a new coordinator whose
        /// steps are wrapped for timing and whose name carries a stopwatch prefix.
        /// </summary>
        internal virtual SequenceCoordinator ApplyTimer(LazyLocalMap<string, Stopwatch> timerManager)
        {
            if (timerManager == null)
            {
                return this;
            }

            var timedSteps = Steps.Select(step => GetTimedStep(timerManager, step));
            return new SequenceCoordinator("⏱ " + Name, timedSteps);
        }

        internal static IPipelineStep GetTimedStep(LazyLocalMap<string, Stopwatch> timerManager, IPipelineStep step)
        {
            var sc = step as SequenceCoordinator;
            if (sc != null)
            {
                return sc.ApplyTimer(timerManager);
            }
            
            var name = GetTimerName(step);
            var timer = timerManager[name];
            // A null stopwatch for the name leaves the step unwrapped.
            return timer == null ? step : new TimedStep(timer, step);
        }

        private static string GetTimerName(IPipelineStep step)
        {
            var group = step as PipelineStepGroup;
            if (group != null)
            {
                var groupName = group.Name;
                // A group's timer name is its name with spaces, hyphens and the word Group
                // removed.
                return groupName.Replace(" ", string.Empty).Replace("-", string.Empty).Replace("Group", string.Empty);
            }

            var name = step.GetType().Name;
            // Other steps use the type name with a leading Default removed, and without its last
            // four characters, or six when it ends in a one-digit generic arity: DefaultScaleStep
            // gives Scale, and so does ScaleStep`1.
            var start = name.OrdinalStartsWith("Default", true) ? 7 : 0;
            var backTick = name[name.Length - 2] == '`' ? 6 : 4;
            var result = name.Substring(start, name.Length - backTick - start);
            return result;
        }
    }
}
