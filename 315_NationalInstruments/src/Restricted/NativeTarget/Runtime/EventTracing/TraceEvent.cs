using NationalInstruments.ExecutionFramework;
using NationalInstruments.Core;
using System.Diagnostics.Tracing;

namespace NationalInstruments.Restricted.NativeTarget.Runtime.EventTracing
{
    /// <summary>
    /// None is value 0, so a default TraceEvent is the event that is never written.
    /// </summary>
    public enum TraceEvent
    {
        /// <summary>
        /// This is a constant event that is never written to any tracing provider.
        /// </summary>
        None,
        /// <summary>
        /// This event is written when <see cref="NativeExecutable.Dispose"/> is called.
        /// </summary>
        NativeExecutableDispose,
        /// <summary>
        /// This event is written when <see cref="NativeExecutable.SetCurrentState"/> is called.
        /// </summary>
        NativeExecutableSetCurrentState
    }
}
