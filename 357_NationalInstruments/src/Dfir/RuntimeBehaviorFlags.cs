using System;

namespace NationalInstruments.Dfir
{
    [Flags]
    public enum RuntimeBehaviorFlags
    {
        Default = 0,

        /// <summary>No flag set (another name of <see cref="Default"/>).</summary>
        None = Default,
        IsYielding = 1,
        CausesRuntimeSideEffects = 2,
        CausesDfirRootInvariantSideEffects = 4,
        ReliesOnRuntimeState = 8,
        ReliesOnDfirRootInvariantState = 16,
        /// <summary>
        /// Equals 30: every side-effect and state bit, but not IsYielding.
        /// </summary>
        AllSideEffectsAndState = CausesRuntimeSideEffects | CausesDfirRootInvariantSideEffects | ReliesOnRuntimeState | ReliesOnDfirRootInvariantState,

        // Named by the common model's control method nodes: run only when an output is needed; sensitive to the agent
        // (the host) it runs on; calls the host directly.
        OnlyWhenNeeded = 32,
        AgentSensitive = 64,
        HasDirectHostCall = 128,
    }
}
