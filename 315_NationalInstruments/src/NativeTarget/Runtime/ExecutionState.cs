using JetBrains.Annotations;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Enum corresponding to the state of the VI (idle, running) 
    /// in the native LabVIEW context, as returned by the native RuntimeExecutionState method.
    /// </summary>
    [UsedImplicitly]
    public enum ExecutionState
    {
        #pragma warning disable 1591

        // These are enumerated in order of severity.  This lets us
        // keep track if hardware used in VIs with different states.
        viBad = 0,
        /// <summary>
        /// These values are returned by native code; bit 4 marks the reserved states and bit 8
        /// marks the running states.
        /// </summary>
        viIdle = 1,
        viActive = 2,

        // Reserved
        viReserved = 4,
        /// <summary>
        /// 5 = Idle + Reserved (1 | 4), and 6 = Active + Reserved (2 | 4).
        /// </summary>
        viIdleReserved = 5,
        viActiveReserved = 6,
        viSuspended = 7,

        // Running
        viRunning = 8,
        viRetrying = 9,
        /// <summary>
        /// 13 = Idle + Reserved + Running (1 | 4 | 8), and 14 = Active + Reserved + Running (2 | 4
        /// | 8).
        /// </summary>
        viIdleRunningReserved = 13,
        viActiveRunningThread = 14,
        // Waiting (named by ExecutionStateExtensions, which reads it as idle); the value is chosen above the flag bits
        // the other states combine, so no flag test matches it: the tree gives none.
        viWaiting = 16,

        #pragma warning restore 1591
    }
}
