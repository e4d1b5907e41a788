using System;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Extensions for <see cref="ExecutionState"/>.
    /// </summary>
    public static class ExecutionStateExtensions
    {
        /// <summary>
        /// Converts a native <see cref="ExecutionState"/> to a <see cref="DefaultExecutionState"/>.
        /// </summary>
        /// <param name="execState">Native execution state to convert.</param>
        /// <returns>Equivalent <see cref="DefaultExecutionState"/>.</returns>
        public static DefaultExecutionState ToDefaultExecutionState(this ExecutionState execState)
        {
            // If the running flag is set.
            if (execState.HasFlag(ExecutionState.viActive) || execState.HasFlag(ExecutionState.viRunning))
            {
                // Running wins over reserved and idle. runReserved is true only when viActive is
                // set, not for viRunning alone.
                bool runReserved = execState.HasFlag(ExecutionState.viActive);
                return new DefaultExecutionState(BriefExecutionState.Running, runReserved);
            }

            if (execState.HasFlag(ExecutionState.viReserved))
            {
                return DefaultExecutionState.Reserved;
            }

            // viWaiting is matched only as the whole value, not as one flag among others. Any
            // state not matched above throws.
            if (execState.HasFlag(ExecutionState.viIdle) || execState == ExecutionState.viWaiting)
            {
                return DefaultExecutionState.Idle;
            }

            throw new ArgumentException("unknown execution state " + execState);
        }
    }
}
