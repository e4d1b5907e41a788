namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Extension methods for <see cref="RuntimeBehaviorFlags"/>.
    /// </summary>
    public static class RuntimeBehaviorFlagsExtensions
    {
        /// <summary>
        /// Gets whether the operation is functional - it has no side effects and relies only on its inputs for results.
        /// </summary>
        /// <param name="behavior">Node behavior.</param>
        /// <returns><see langword="True"/> if functional behavior, <see langword="False"/> otherwise.</returns>
        public static bool IsFunctional(this RuntimeBehaviorFlags behavior)
        {
            // Only the yielding flag is ignored. Any other flag set, or any combination, makes the
            // operation non-functional.
            return (behavior & ~RuntimeBehaviorFlags.IsYielding) == RuntimeBehaviorFlags.None;
        }

        /// <summary>
        /// Gets whether the operation yields to other tasks (and should use yielding resources).
        /// </summary>
        /// <param name="behavior">Node behavior.</param>
        /// <returns><see langword="True"/> if yielding behavior, <see langword="False"/> otherwise.</returns>
        public static bool IsYielding(this RuntimeBehaviorFlags behavior)
        {
            // Yielding is independent of being functional, so an operation can be both.
            return (behavior & RuntimeBehaviorFlags.IsYielding) == RuntimeBehaviorFlags.IsYielding;
        }

        // Effects

        /// <summary>
        /// Gets whether the operation has a side effect outside the runtime of the current DataFlow VM.
        /// </summary>
        /// <param name="behavior">Node behavior.</param>
        /// <returns><see langword="True"/> if side-effecting behavior, <see langword="False"/> otherwise.</returns>
        public static bool CausesRuntimeSideEffects(this RuntimeBehaviorFlags behavior)
        {
            // Each check tests only its own bit, and other bits may be set at the same time.
            return (behavior & RuntimeBehaviorFlags.CausesRuntimeSideEffects) == RuntimeBehaviorFlags.CausesRuntimeSideEffects;
        }

        /// <summary>
        /// Gets whether the operation outputs a reference which requires pooling state in the binding.
        /// </summary>
        /// <param name="behavior">Node behavior.</param>
        /// <returns><see langword="True"/> if side-effecting behavior, <see langword="False"/> otherwise.</returns>
        public static bool CausesDfirRootInvariantSideEffects(this RuntimeBehaviorFlags behavior)
        {
            // This tests the single flag. It does not imply CausesRuntimeSideEffects.
            return (behavior & RuntimeBehaviorFlags.CausesDfirRootInvariantSideEffects) == RuntimeBehaviorFlags.CausesDfirRootInvariantSideEffects;
        }

        // Invariance

        /// <summary>
        /// Gets whether the operation reads from data which is not passed on its terminals, and as a result prevents the use of pooling or caching with the operation.
        /// </summary>
        /// <param name="behavior">Node behavior.</param>
        /// <returns><see langword="True"/> if invariant-violating behavior, <see langword="False"/> otherwise.</returns>
        public static bool ReliesOnRuntimeState(this RuntimeBehaviorFlags behavior)
        {
            return (behavior & RuntimeBehaviorFlags.ReliesOnRuntimeState) == RuntimeBehaviorFlags.ReliesOnRuntimeState;
        }

        /// <summary>
        /// Gets whether the operation reads from data which is not passed on its terminals, and as a result prevents the use of pooling or caching with the operation.
        /// This apptes for DFir Calls that refer to file globals in diferent files
        /// </summary>
        /// <param name="behavior">Node behavior.</param>
        /// <returns><see langword="True"/> if invariant-violating behavior, <see langword="False"/> otherwise.</returns>
        public static bool ReliesOnDfirRootInvariantState(this RuntimeBehaviorFlags behavior)
        {
            // This is checked separately from ReliesOnRuntimeState, so a node may set either or
            // both.
            return (behavior & RuntimeBehaviorFlags.ReliesOnDfirRootInvariantState) == RuntimeBehaviorFlags.ReliesOnDfirRootInvariantState;
        }
    }
}
