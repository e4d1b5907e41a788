using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    /// <summary>
    /// Interface used to represent quasi-static schedule results from various scheduling algorithms.
    /// </summary>
    /// <remarks>
    /// The late materialized start time behavior is temporarily disabled until we complete the work
    /// on FPGA verification and simulation.
    /// </remarks>
    /// <typeparam name="TActor"></typeparam>
    public interface IScheduleResult<TActor> : IStatus
    {
        /// <summary>
        /// Maps an actor to a collection of start times.
        /// </summary>
        IDictionary<TActor, IList<int>> ActorStartTimes { get; }

        /// <summary>
        /// The initiation interval, InstanceIndex value, after which the static schedule will repeat.
        /// </summary>
        int InitiationInterval { get; }

        /// <summary>
        /// The average initiation interval.
        /// </summary>
        double InitiationIntervalAverage { get; }

        /// <summary>
        /// The number of iterations (of the repetitions vector) after which the static schedule will repeat.
        /// </summary>
        int RPeriodicity { get; }

        /// <summary>
        /// The number of "normalized" clock cycles after which the static schedule will repeat. This can also be
        /// considered as the multiple of initiation intervals <see cref="InitiationInterval"/> (InstanceIndex values) after
        /// which the static schedule will repeat.
        /// </summary>
        int TPeriod { get; }

        /// <summary>
        /// The number of "normalized" clock cycles elapsed since the annotated critical path in the input/sink actors.
        /// </summary>
        int ScheduleLatency { get; }

        /// <summary>
        /// The total number of of iterations analyzed.
        /// </summary>
        int NumberOfIterationsAnalyzed { get; }

        /// <summary>
        /// The schedule reached steady state.
        /// </summary>
        bool ReachedSteadyState { get; }

        /// <summary>
        /// Compare equivalent in properties and values.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        bool EquivalentTo(IScheduleResult<TActor> other);
    }
}
