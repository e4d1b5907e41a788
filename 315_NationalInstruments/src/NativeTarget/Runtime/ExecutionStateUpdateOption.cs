/*
 * Option flag for a caller: no special handling, or force the execution state to update.
 */
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.NativeTarget.Runtime
{
    public enum ExecutionStateUpdateOption
    {
        None,
        ForceUpdateExecutionState
    }
}
