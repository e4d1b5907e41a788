using System;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// EventArgs that provide debugging-related information.
    /// </summary>
    public abstract class DebugEventArgs : EventArgs
    {
        /// <summary>
        /// To be used by derived types to initialize the DebugTarget property
        /// </summary>
        /// <param name="debugTarget"></param>
        protected DebugEventArgs(IDebugTarget debugTarget)
        {
            // The target is stored as given, with no null check, so handlers must be ready for a
            // null DebugTarget if a derived type passes one.
            DebugTarget = debugTarget;
        }

        /// <summary>
        /// Gets the debug target related to the event.
        /// </summary>
        public virtual IDebugTarget DebugTarget { get; private set; }
    }

    /// <summary>
    /// EventArgs that provide debugging-related information about an debugging VI.
    /// </summary>
    public abstract class VIDebugEventArgs : DebugEventArgs
    {
        /// <summary>
        /// To be used by derived types to initialize the DebugVI and DebugTarget properties
        /// </summary>
        /// <param name="target"></param>
        /// <param name="debugVI"></param>
        protected VIDebugEventArgs(IDebugTarget target, IDebugVI debugVI)
            : base(target)
        {
            // DebugTarget is already set by the base constructor before this runs, so both
            // properties are in place before any derived constructor body.
            DebugVI = debugVI;
        }

        /// <summary>
        /// Gets information about the debugging VI related to the event.
        /// </summary>
        public virtual IDebugVI DebugVI { get; private set; }
    }

    /// <summary>
    /// An EventArg type for informing listeners about changes in the DebugState of a VI.
    /// </summary>
    public abstract class VIDebugStateChangedEventArgs : VIDebugEventArgs
    {
        /// <summary>
        /// This method sets the various properties on this class
        /// This method should be called by derivied types.
        /// </summary>
        /// <param name="debugTarget"></param>
        /// <param name="debugVI"></param>
        /// <param name="oldVIDebugState"></param>
        /// <param name="newVIDebugState"></param>
        protected VIDebugStateChangedEventArgs(IDebugTarget debugTarget, IDebugVI debugVI, VIDebugState oldVIDebugState, VIDebugState newVIDebugState)
            : base(debugTarget, debugVI)
        {
            // VIDebugState is a flags enum, so either value may combine several bits; compare with
            // bit tests rather than equality when looking for one mode.
            OldVIDebugState = oldVIDebugState;
            // Old and new values are stored as passed, and nothing here requires them to differ; a
            // listener cannot assume a real transition took place.
            NewVIDebugState = newVIDebugState;
        }


        /// <summary>
        /// Gets the DebugState of the IDebugVI which was changed
        /// </summary>
        public virtual VIDebugState OldVIDebugState { get; private set; }

        /// <summary>
        /// Gets the DebugState of the IDebugVI which was changed
        /// </summary>
        public virtual VIDebugState NewVIDebugState { get; private set; }
    }

    /// <summary>
    /// An event arg that provides information about the VI when its AsyncExecutionHighlightCounters property changes.
    /// </summary>
    public class AsyncExecutionHighlightCountersChangedEventArgs : VIDebugEventArgs
    {
        /// <summary>
        /// Constructur for AsyncExecutionHighlightCountersChangedEventArgs
        /// </summary>
        /// <param name="debugTarget"></param>
        /// <param name="debugVI"></param>
        public AsyncExecutionHighlightCountersChangedEventArgs(IDebugTarget debugTarget, IDebugVI debugVI)
            : base(debugTarget, debugVI)
        {
        }
    }
}
