using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// EventArgs that provide execution-related information.
    /// </summary>
    public abstract class ExecutionEventArgs : EventArgs
    {
        /// <summary>
        /// To be used by derived types to initialize the ExecutionTarget property
        /// </summary>
        /// <param name="executionTarget"></param>
        protected ExecutionEventArgs(IExecutionTarget executionTarget)
        {
            // The setter is private, so the target is fixed for the life of the event args;
            // derived types can only change what callers see by overriding the virtual getter.
            ExecutionTarget = executionTarget;
        }

        /// <summary>
        /// Gets the execution target related to the event.
        /// </summary>
        public virtual IExecutionTarget ExecutionTarget { get; private set; }
    }

    /// <summary>
    /// EventArgs that provide execution-related information about an execution VI.
    /// </summary>
    public abstract class VIExecutionEventArgs : ExecutionEventArgs
    {
        /// <summary>
        /// To be used by derived types to initialize the ExecutionVI and ExecutionTarget properties
        /// </summary>
        /// <param name="target"></param>
        /// <param name="executionVI"></param>
        protected VIExecutionEventArgs(IExecutionTarget target, IExecutionVI executionVI)
            : base(target)
        {
            // ExecutionVI is stored as passed with no null check, and the base constructor has
            // already set ExecutionTarget.
            ExecutionVI = executionVI;
        }

        /// <summary>
        /// Gets information about the execution VI related to the event.
        /// </summary>
        public virtual IExecutionVI ExecutionVI { get; private set; }
    }

    /// <summary>
    /// An EventArg type for informing listeners about changes in the VIExecutionState of a VI.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public abstract class VIExecutionStateChangedEventArg : VIExecutionEventArgs
    {
        /// <summary>
        /// This method sets the various properties on this class
        /// This method should be called by derivied types.
        /// </summary>
        /// <param name="target"></param>
        /// <param name="executionVI"></param>
        /// <param name="oldState"></param>
        /// <param name="newState"></param>
        protected VIExecutionStateChangedEventArg(IExecutionTarget target, IExecutionVI executionVI, VIExecutionState oldState, VIExecutionState newState)
            : base(target, executionVI)
        {
            // VIExecutionState is marked as flags, but its values overlap: None and viBad are both
            // 0, and viIdleRunningReserved and viRetrying are both 9. Equality tests or bit tests
            // alone cannot tell those names apart.
            OldVIExecutionState = oldState;
            // Both states are kept exactly as given, so a handler that compares them may see the
            // two equal.
            NewVIExecutionState = newState;
        }


        /// <summary>
        /// Gets the VIExecutionState of the IExecutionVI which was changed
        /// </summary>
        public virtual VIExecutionState OldVIExecutionState { get; private set; }

        /// <summary>
        /// Gets the VIExecutionState of the IExecutionVI which was changed
        /// </summary>
        public virtual VIExecutionState NewVIExecutionState { get; private set; }
    }

    /// <summary>
    /// An EventArg type that is used to inform listeners when a VI is activated or deactivated on a remote target
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "TODO")]
    public class VIActivationEventArg : ExecutionEventArgs
    {
        /// <summary>
        /// Constructor for the VIActivationEventArg
        /// </summary>
        /// <param name="target"></param>
        /// <param name="viName"></param>
        /// <param name="activated"></param>
        public VIActivationEventArg(IExecutionTarget target, string viName, bool activated)
            : base(target)
        {
            // Only the VI name is carried, not an IExecutionVI, so a listener has to resolve the
            // VI itself, for example through GetVI on the target.
            SourceVIName = viName;
            // A false value means the VI was deactivated, which the interface ties to its front
            // panel window being closed.
            Activated = activated;
        }

        /// <summary>
        /// Whether the VI was activated (true) or deactivated (false)
        /// </summary>
        public bool Activated { get; private set; }

        /// <summary>
        /// The name of the VI which was activated or deactivated
        /// </summary>
        public string SourceVIName { get; private set; }
    }
    /// <summary>
    /// EventArgs that provide to VI stopped execution.
    /// </summary>
    public class ExecutionStoppedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor for the ExecutionStoppedEventArgs
        /// </summary>
        /// <param name="executionVI"></param>
        public ExecutionStoppedEventArgs(IExecutionVI executionVI)
        {
            // This type derives straight from EventArgs rather than ExecutionEventArgs, so it
            // carries no execution target, only the VI.
            ExecutionVI = executionVI;
        }

        /// <summary>
        /// The VI that was stopped.
        /// </summary>
        public IExecutionVI ExecutionVI { get; private set; }
    }
}
