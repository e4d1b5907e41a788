using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.DataValues;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol.Execution;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Classes that inherit from this class can be the client and server classes used by <see cref="RemoteSyncFacade"/> to allow
    /// object implementations to be shared by the client objects transitioned to the target and the server objects created on the
    /// host followed.  It also eases communication between the host and target with respect to scenarios such as execution
    /// and notifications.  A remote mediator acts as a cohesive list of events (for one way communication between the two sides of 
    /// the communication) and of execution (for two way communication between the two sides).  Ideally, a remote mediator only contains
    /// events and execution functionality specific to a single component (such as MocRemoteSync).
    /// </summary>
    internal class RemoteExecutionMediator
    {
        /// <summary>
        /// Event invoked when SetExecutionState message received from runtime engine
        /// </summary>
        public event EventHandler<SetVIExecStateEventArgs> SetVIExecState;

        /// <summary>
        /// Each On method invokes only the most recently added subscriber, not every subscriber.
        /// With no subscribers, the message is dropped.
        /// </summary>
        public void OnSetVIExecState(ExecutionState viExecState)
        {
            var lastSubscriber = RemoteMediatorHelper.GetLastSubscriber<EventHandler<SetVIExecStateEventArgs>>(SetVIExecState);
            if (lastSubscriber != null)
            {
                lastSubscriber(this, new SetVIExecStateEventArgs(viExecState));
            }
        }

        public event EventHandler DoResetCommandAck;

        public void OnDoResetCommandAck()
        {
            var lastSubscriber = RemoteMediatorHelper.GetLastSubscriber<EventHandler>(DoResetCommandAck);
            if (lastSubscriber != null)
            {
                lastSubscriber(this, EventArgs.Empty);
            }
        }

        public event EventHandler<UpdateDCOFromRemoteDataEventArgs> UpdateDCOFromRemoteData;

        public void OnUpdateDCOFromRemoteData(RemoteUpdateRawData remoteData)
        {
            var lastSubscriber = RemoteMediatorHelper.GetLastSubscriber<EventHandler<UpdateDCOFromRemoteDataEventArgs>>(UpdateDCOFromRemoteData);
            if (lastSubscriber != null)
            {
                lastSubscriber(this, new UpdateDCOFromRemoteDataEventArgs(remoteData));
            }
        }

        public event EventHandler ReserveHierarchyAck;

        public void OnReserveHierarchyAck()
        {
            var lastSubscriber = RemoteMediatorHelper.GetLastSubscriber<EventHandler>(ReserveHierarchyAck);
            if (lastSubscriber != null)
            {
                lastSubscriber(this, EventArgs.Empty);
            }
        }

        public event EventHandler<GetRunningTopLevelVIAckEventArgs> GetRunningTopLevelVIAck;

        public void OnGetRunningTopLevelVIAck(ServerVIIdentifier runningTopLevelServerVIID)
        {
            var lastSubscriber = RemoteMediatorHelper.GetLastSubscriber<EventHandler<GetRunningTopLevelVIAckEventArgs>>(GetRunningTopLevelVIAck);
            if (lastSubscriber != null)
            {
                lastSubscriber(this, new GetRunningTopLevelVIAckEventArgs(runningTopLevelServerVIID));
            }
        }
    }

    internal class RemoteMediatorHelper
    {
        /// <summary>
        /// Returns null for a null delegate, an empty invocation list, or a last subscriber that is
        /// not of type T.
        /// </summary>
        public static T GetLastSubscriber<T>(Delegate d) where T : class
        {
            if (d == null)
            {
                return null;
            }
            var subscribers = d.GetInvocationList();
            var subscriberCount = subscribers.Length;
            if (subscriberCount <= 0)
            {
                return null;
            }
            // The invocation list is in subscription order, so the final element is the latest
            // subscriber. Example: with three handlers added, index 2 is returned.
            return subscribers[subscriberCount - 1] as T;
        }
    }

    internal class SetVIExecStateEventArgs : EventArgs
    {
        private readonly ExecutionState _viExecState;

        public SetVIExecStateEventArgs(ExecutionState viExecState)
        {
            _viExecState = viExecState;
        }

        public ExecutionState VIExecState
        {
            get { return _viExecState; }
        }
    }

    internal class UpdateDCOFromRemoteDataEventArgs : EventArgs
    {
        private readonly RemoteUpdateRawData _frontPanelUpdateData;

        public UpdateDCOFromRemoteDataEventArgs(RemoteUpdateRawData frontPanelUpdateData)
        {
            // A null update payload is rejected when the arguments are built, so handlers never
            // receive null data.
            Verifier.VerifyArgumentIsNotNull(frontPanelUpdateData, "frontPanelUpdateData");

            _frontPanelUpdateData = frontPanelUpdateData;
        }

        internal RemoteUpdateRawData FrontPanelUpdateData
        {
            get { return _frontPanelUpdateData; }
        }
    }
}
