using System.Collections.Generic;

namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis
{
    /// <summary>
    /// Inconsistent is member zero, so an unset status reads as Inconsistent.
    /// </summary>
    public enum ModelValidityStatus
    {
        Inconsistent,
        Deadlock,
        Valid
    }

    /// <summary>
    /// Summarized results of static analysis (consistency + deadlock).
    /// </summary>
    public interface IModelValidityResult<TActor, TChannel> : IStatus
    {
        /// <summary>
        /// Single status value alongside the IsConsistent, IsDeadlockFree and IsValid flags. The
        /// enum has no value for an empty model; that case is reported by IsEmpty.
        /// </summary>
        ModelValidityStatus ValidityStatus { get; }

        /// <summary>
        /// Dataflow model is consistent
        /// </summary>
        bool IsConsistent { get; }

        /// <summary>
        /// Dataflow model is deadlock free
        /// </summary>
        bool IsDeadlockFree { get; }

        /// <summary>
        /// Dataflow model is valid, ie: consistent and deadlock free.
        /// </summary>
        bool IsValid { get; }  // isConsistent && isDeadlockFree

        /// <summary>
        /// Dataflow model has no actors.
        /// </summary>
        bool IsEmpty { get; }

        /// <summary>
        /// Repetitions vector count.
        /// <remarks>0 for inconsistent or empty dataflow models.</remarks>
        /// </summary>
        IList<IDictionary<TActor, int>> RepetitionsVectors { get; }

        /// <summary>
        /// Deadlock cycle.
        /// </summary>
        ISet<TChannel> DeadlockCycle { get; }

        /// <summary>
        /// Equivalent set of channels, if empty, not inconsistent.
        /// </summary>
        IList<TChannel> InconsistentExample { get; }

        /// <summary>
        /// Fixed credit amounts determined from deadlock analysis.
        /// </summary>
        IDictionary<TChannel, int> FixedCreditAmounts { get; }
    }
}
