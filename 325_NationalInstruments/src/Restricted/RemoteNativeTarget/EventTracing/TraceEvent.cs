/*
 * Names the kinds of trace event that can be recorded across connection, channel, TCP,
 * pending-node, deployment and pull-sync activity.
 */
namespace NationalInstruments.Restricted.RemoteNativeTarget.EventTracing
{
    /// <summary>
    /// Enumerates all trace events for all processes.
    /// </summary>
    public enum TraceEvent
    {
        /// <summary>
        /// None is 0 because no member sets an explicit value, and adding a member in the middle
        /// shifts the value of every member after it.
        /// </summary>
        None,
        MapChannel,
        OnUpdateProtocolClientStatus,
        BeginProtocolConnection,
        Subscribe,
        CloseTcpConnection,
        CreatedTcpConnection,
        SendStateChangeUpdates,
        NotifyChannelStateChange,
        TcpConnectionSetState,
        ChangeProtocolState,
        SetError,
        OnConnectionStateChanged,
        CloseProtocolConnection,
        OnEnQPendingNode,
        FirePendingNode,
        FireAllPendingNodes,
        RemoteNativeDebugVIDisposed,
        RemoteApplicationExecutableCreated,
        DeploySinglePackage,
        Unsubscribe,
        SendRTProtocolMessage,
        ReceiveRTProtocolMessage,
        ReceiveMessageForUnregisteredChannel,
        ReceiveUnregisteredAsyncMethodMessage,
        PullSyncCanceledDueToException,
        RequestDisconnect
    }
}
