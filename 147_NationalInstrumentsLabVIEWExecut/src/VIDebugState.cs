using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// An enumeration describing the execution and debugging status of a VI in a flagged format.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    [Flags]
    public enum VIDebugState
    {
        /// <summary>
        /// The default, and only, meaningful state for non-debug states.
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates a VI is paused and able or unable to be unpaused.
        /// </summary>
        IsPaused = 1,
        /// <summary>
        /// Indicates a VI is single stepping and able to move to next functionality.
        /// </summary>
        IsSingleStepping = 2,
        /// <summary>
        /// Indicates a VI is in highlight execution data collection mode.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "HighLighting", Justification = "TODO")]
        IsExecutionHighLighting = 4,
        /// <summary>
        /// Indicates a VI is in highlight execution data collection mode while currently executing (a VI can have highlight execution data available from a previous execution).
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "HighLighting", Justification = "TODO")]
        IsAsynchronousExecutionHighLighting = 8
    }
}
