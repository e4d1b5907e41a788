using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Provides information about the execution preparation needed to suspend execution for highlight execution mode.
    /// Call Continue to resume execution.
    /// </summary>
    public class NativeExecutionPausedForHighlightExecutionEventArgs :
        ExecutionPausedForHighlightExecutionEventArgs
    {
        /// <summary>
        /// Source of the wire identifiers handed to the base class and of the values read back for
        /// them, so both always come from the same signal data.
        /// </summary>
        private readonly ISignalsDataInfo _signalsDataInfo;

        internal NativeExecutionPausedForHighlightExecutionEventArgs(ISignalsDataInfo signalsDataInfo, SimpleHighlightExecutionEventBookkeeper continuationBookkeeper) :
            base(signalsDataInfo.WireIdentifiers, continuationBookkeeper)
        {
            _signalsDataInfo = signalsDataInfo;
        }

        /// <summary>
        /// Gets the new value of the given signal/wire ID. If passed invalid signal ID, a default value will be returned from
        /// native land.
        /// </summary>
        /// <param name="wireIdentifier">Wire identifier.</param>
        /// <returns>The new value of the given signal/wire ID.</returns>
        public override object GetNewWireValue(string wireIdentifier)
        {
            // The assert only logs a missing identifier; execution still falls through to the
            // native lookup, which returns a default value instead of failing.
            Log.Assert(2785398423, _signalsDataInfo.WireIdentifiers.Contains(wireIdentifier), "wireIdentifier not found:" + wireIdentifier);
            return _signalsDataInfo.GetNewWireValue(wireIdentifier);
        }

        /// <summary>
        /// Gets bookkeeper as a SimpleHighlightExecutionEventBookkeeper.
        /// </summary>
        public SimpleHighlightExecutionEventBookkeeper TypedBookkeeper => (SimpleHighlightExecutionEventBookkeeper)Bookkeeper;
    }
}
