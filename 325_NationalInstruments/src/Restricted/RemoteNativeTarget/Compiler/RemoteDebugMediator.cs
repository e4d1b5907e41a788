using System;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// RemoteDebugMediator is designed to do the job of notification sending. The RemoteDebugTargetService will call the each OnXXX method to invoke a event to notify
    /// decodec data has arrived now. This class will get a local delegate reference of the event and invoke that event finally. This class is one way of communication
    /// as the OnXXX never expect any return message from the local changed.
    /// </summary>
    class RemoteDebugMediator
    {
        #region Delegate, Events and some OnXXX methods

        #region Enqueue pending node.
        /// <summary>
        /// Event to notify subscribers to convert NQ to enqueue. It's raised by OnEQPendingNode method which is called when data arrivals
        /// from Async channel.
        /// </summary>
        internal event EventHandler<EnQPendingNodeEventArgs> EnQPendingNode;

        /// <summary>
        /// Invokes EnQPendingNodeEvent at the tail of the delegate invocation list. It may only have one subscriber.
        /// </summary>
        /// <param name="pendingNode">Data for pending node.</param>
        internal void OnEnQPendingNode(PendingNode pendingNode)
        {
            // The event is read once into a local, so an unsubscribe between the null check and
            // the call cannot null the delegate. Only the delegate GetLastSubscriber returns is
            // invoked; other subscribers are not called.
            EventHandler<EnQPendingNodeEventArgs> method = EnQPendingNode.GetLastSubscriber();
            // A null result drops the notification without error.
            if (method != null)
            {
                // EnQPendingNodeEventArgs throws for a null pendingNode, and that exception
                // reaches the caller of OnEnQPendingNode.
                method(this, new EnQPendingNodeEventArgs(pendingNode));
            }
        }
        #endregion

        #region Change Debug State
        /// <summary>
        /// Event to notify subscribers to change debugging state.It's raised by OnTransitionAnimateNodes method which is called when data arrivals
        /// from Async channel. This could be state to enable turn light or tool tips.
        /// </summary>
        internal event EventHandler<ChangeDebugStateEventArgs> ChangeDebugState;

        /// <summary>
        /// Invokes ChangeDebugStateEvent at the tail of the delegate invocation list. It may only have one subscriber.
        /// </summary>
        /// <param name="flag">Breakpoint or probe.</param>
        /// <param name="status">On or Off.</param>
        internal void OnChangeDebugState(DebugState flag, FlagStatus status)
        {
            EventHandler<ChangeDebugStateEventArgs> method = ChangeDebugState.GetLastSubscriber();
            if (method != null)
            {
                // Neither value is validated before it is passed on.
                method(this, new ChangeDebugStateEventArgs(flag, status));
            }
        }
        #endregion

        #region Show break node index
        /// <summary>
        /// Event to notify subscribers to show the position of break. It's raised by OnShowBreakNodeIndex method which is called when data arrivals
        /// from Async channel.
        /// </summary>
        internal event EventHandler<ShowBreakNodeIndexEventArgs> ShowBreakNodeIndex;

        /// <summary>
        /// Invokes ShowBreakNodeIndexEvent at the tail of the delegate invocation list. It may only have one subscriber.
        /// </summary>
        /// <param name="debugIndex">Break index to be highlighted.</param>
        /// <param name="breakObjectType">Breakpoint or probe.</param>
        internal void OnShowBreakNodeIndex(DebugIndex debugIndex, BreakObjectType breakObjectType)
        {
            EventHandler<ShowBreakNodeIndexEventArgs> method = ShowBreakNodeIndex.GetLastSubscriber();
            if (method != null)
            {
                // Neither value is validated before it is passed on.
                method(this, new ShowBreakNodeIndexEventArgs(debugIndex, breakObjectType));
            }
        }
        #endregion

        #region Automatic probe value
        /// <summary>
        /// Event to notify subscribers to the auto-probe value. It's raised by OnProbeValue method which is called when data arrivals
        /// from Async channel.
        /// </summary>
        internal event EventHandler<AutoProbeValEventArgs> AutoProbeVal;

        /// <summary>
        /// Invokes AutoProbeValEvent at the tail of the delegate invocation list. It may only have one subscriber.
        /// </summary>
        /// <param name="value">SignalValue.</param>
        internal void OnAutoProbeVal(SignalValue value)
        {
            EventHandler<AutoProbeValEventArgs> method = AutoProbeVal.GetLastSubscriber();
            if (method != null)
            {
                // AutoProbeValEventArgs throws for a null value, so callers must not pass null.
                method(this, new AutoProbeValEventArgs(value));
            }
        }
        #endregion

        #region Start highlighting.
        /// <summary>
        /// Event to notify subscribers to Start highlighting. It's raised by OnStartHighlighting method which is called when data arrives.
        /// from Async channel.
        /// </summary>
        internal event EventHandler<StartHighlightingEventArgs> StartHighlighting;

        /// <summary>
        /// Invokes StartHighlightingEvent to start highlighting the blockdiagram.
        /// </summary>
        /// <param name="lastNodeIndex">Last Node Index.</param>
        internal void OnStartHighlighting(DebugIndex lastNodeIndex)
        {
            EventHandler<StartHighlightingEventArgs> method = StartHighlighting.GetLastSubscriber();
            if (method != null)
            {
                // The index is passed through without validation.
                method(this, new StartHighlightingEventArgs(lastNodeIndex));
            }
        }
        #endregion

        #region Update Probe value
        /// <summary>
        /// Event to notify subscribers to Update value of the appropriate probe on the diagram. It's raised by OnUpdateProbeValue method which is called when data arrives.
        /// from Async channel.
        /// </summary>
        internal event EventHandler<UpdateProbeValueEventArgs> UpdateProbeValue;

        /// <summary>
        /// Invokes UpdateProbeValueEvent to Update the probe value on the local side.
        /// </summary>
        /// <param name="value">SignalValue for the probes to identify the correct one.</param>
        internal void OnUpdateProbeValue(SignalValue value)
        {
            EventHandler<UpdateProbeValueEventArgs> method = UpdateProbeValue.GetLastSubscriber();
            if (method != null)
            {
                // UpdateProbeValueEventArgs throws for a null value, so callers must not pass
                // null.
                method(this, new UpdateProbeValueEventArgs(value));
            }
        }
        #endregion

        #region SubVI call.
        /// <summary>
        /// Event to notify subscribers to Start a subVI call. It's raised by OnSubVICall method which is called when data arrives.
        /// from Async channel.
        /// </summary>
        internal event EventHandler<SubVICallEventArgs> SubVICall;

        /// <summary>
        /// Invokes SubVICall to start the new subVI call.
        /// </summary>
        /// <param name="callerServerVIID">Caller ServerVIIdentifier.</param>
        /// <param name="callerNodeIndex">Called Node Index.</param>
        /// <param name="startUp">StartUp.</param>
        internal void OnSubVICall(ServerVIIdentifier callerServerVIID, DebugIndex callerNodeIndex, bool startUp)
        {
            EventHandler<SubVICallEventArgs> method = SubVICall.GetLastSubscriber();
            if(method != null)
            {
                // None of the three values is validated before it is passed on.
                method(this, new SubVICallEventArgs(callerServerVIID, callerNodeIndex, startUp));
            }
        }
        #endregion

        #region SubVI call for NextGen
        /// <summary>
        /// Event to notify subscribers to Start a subVI call. It's raised by OnSubVICall method which is called when data arrives.
        /// from Async channel.
        /// </summary>
        internal event EventHandler<NextGenSubVICalleeInfoAckEventArgs> NextGenSubVICalleeInfoAck;

        /// <summary>
        /// Invokes SubVICall to start the new subVI call.
        /// </summary>
        /// <param name="subVICalleeInfo">SubVI callee/caller info.</param>
        internal void OnNextGenSubVICalleeInfoAck(SubVICalleeInfo[] subVICalleeInfo)
        {
            EventHandler<NextGenSubVICalleeInfoAckEventArgs> method = NextGenSubVICalleeInfoAck.GetLastSubscriber();
            if(method != null)
            {
                // NextGenSubVICalleeInfoAckEventArgs throws for a null array; an empty array is
                // passed on.
                method(this, new NextGenSubVICalleeInfoAckEventArgs(subVICalleeInfo));
            }
        }
        #endregion
        #endregion
    }
}
