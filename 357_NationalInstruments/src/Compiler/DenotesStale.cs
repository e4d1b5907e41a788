using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Special Idle state to signal that the <see cref="DfirTargetDataset"/> is stale.
    /// </summary>
    internal sealed class DenotesStale : CurrentStateChangedEventArgs<IDetailedExecutionState>
    {
        /// <summary>
        /// Creates the <see cref="DenotesStale"/>.
        /// </summary>
        private DenotesStale()
            : base(null, null, DefaultExecutionState.Idle, DefaultExecutionState.Idle)
        {
        }

        /// <summary>
        /// Represents the state
        /// </summary>
        public static readonly DenotesStale Stale = new DenotesStale();
    }
}
