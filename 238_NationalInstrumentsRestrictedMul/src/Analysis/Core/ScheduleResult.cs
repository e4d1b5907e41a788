/*
 * Holds the outcome of one schedule computation: per-actor lists of start times plus latency,
 * r-periodicity, t-period, the number of iterations analyzed and whether steady state was reached.
 * All of these are set once in the constructor and are read-only afterwards. The initiation
 * interval values are derived from TPeriod and RPeriodicity. EquivalentTo compares two results by
 * value, and the IStatus members are not supported.
 */
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.MultirateDiagram.Analysis.Core
{
    internal class ScheduleResult<TActor> : IScheduleResult<TActor>, IStatus
    {
        public ScheduleResult(int scheduleLatency, int periodicity, int period, 
            IDictionary<TActor, IList<int>> actorStartTimes, 
            int numberOfIterationsAnalyzed, 
            bool reachedSteadyState)
        {
            ActorStartTimes = actorStartTimes;
            ScheduleLatency = scheduleLatency;
            RPeriodicity = periodicity;
            TPeriod = period;
            NumberOfIterationsAnalyzed = numberOfIterationsAnalyzed;
            ReachedSteadyState = reachedSteadyState;
        }

        /// <summary>
        /// Default result: no actors, latency 0, period 0 and ReachedSteadyState false;
        /// RPeriodicity 1 keeps the divisions in the initiation interval properties defined.
        /// </summary>
        public ScheduleResult() : this(0, 1, 0, new Dictionary<TActor, IList<int>>(), 1, false) { }

        public IDictionary<TActor, IList<int>> ActorStartTimes { get; private set; }
        /// <summary>
        /// Ceiling of TPeriod over RPeriodicity, for example TPeriod 7 and RPeriodicity 2 give (7 +
        /// 1) / 2 = 4; an RPeriodicity of 0 would throw on division.
        /// </summary>
        public int InitiationInterval { get { return (TPeriod + RPeriodicity - 1) / RPeriodicity; } }
        /// <summary>
        /// Multiplying by 1.0 forces floating-point division, so the same 7 and 2 give 3.5 instead
        /// of 3.
        /// </summary>
        public double InitiationIntervalAverage { get { return TPeriod / (RPeriodicity * 1.0); } }
        public int RPeriodicity { get; private set; }
        public int TPeriod { get; private set; }
        public int ScheduleLatency { get; private set; }
        public int NumberOfIterationsAnalyzed { get; private set; }
        public bool ReachedSteadyState { get; private set; }

        public bool EquivalentTo(IScheduleResult<TActor> other)
        {

            if (this == null || other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (ScheduleLatency != other.ScheduleLatency
                || RPeriodicity != other.RPeriodicity
                || TPeriod != other.TPeriod
                || NumberOfIterationsAnalyzed != other.NumberOfIterationsAnalyzed
                || ReachedSteadyState != other.ReachedSteadyState)
            {
                return false;
            }

            // Equal counts plus every key of this result being present in the other means both key
            // sets match.
            if (ActorStartTimes.Count != other.ActorStartTimes.Count)
            {
                return false;
            }
            
            foreach (var actor in ActorStartTimes.Keys)
            {
                 if (other.ActorStartTimes.ContainsKey(actor) == false)
                 {
                    return false;
                 }

                 if (EqualityExtensions.Equals1(ActorStartTimes[actor], other.ActorStartTimes[actor]) == false)
                 {
                     return false;
                 }
           }

            return true;
        }

        /// <summary>
        /// Any access to this or the other IStatus members throws NotSupportedException.
        /// </summary>
        public int ErrorCode
        {
            get
            {
                throw new NotSupportedException();
            }
            set
            {
                throw new NotSupportedException();
            }
        }

        public bool HasError()
        {
            throw new NotSupportedException();
        }

        public Exception InternalException()
        {
            throw new NotSupportedException();
        }

        public string Message()
        {
            throw new NotSupportedException();
        }
    }
}
