#define CODE_ANALYSIS
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.ServiceManagerMessages;
using NationalInstruments.Skyline.SkylineMessageLibrary.ServiceMessages;

/// <summary>
/// SuppressMessage is conditional on CODE_ANALYSIS, so it is kept only because of the #define at
/// the top of the file. The class sits in the global namespace on purpose, so these extensions are
/// visible to any caller without a using directive. Moving it into a namespace would mean every
/// caller has to import that namespace.
/// </summary>
[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1050:DeclareTypesInNamespaces")]
public static class SkylineMessageLibraryServiceManagerMessagesMessageExtensions
{
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="ServiceGoLiveRoutedMessage" />
    /// </summary>
    public static ServiceGoLiveRoutedMessage ToServiceGoLiveRoutedMessage(this GenericMessage generic)
    {
        // The match uses the short type name, not the namespace-qualified one, so two message
        // types with the same class name in different namespaces are not told apart here. Renaming
        // a message class also changes the name it answers to, and would stop it matching messages
        // that still carry the old name. The string comparison is ordinal and case-sensitive. A
        // null MessageName never equals a type name, so it returns null, but a null generic throws
        // NullReferenceException on this property access rather than returning null. Returning
        // null instead of throwing lets a caller try each converter in turn until one gives a
        // non-null result.
        if (generic.MessageName != typeof(ServiceGoLiveRoutedMessage).Name) { return null; }
        // Only the name has been checked at this point, so reading the payload and any failure on
        // a malformed body happen inside the typed message's constructor.
        return new ServiceGoLiveRoutedMessage(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="ServiceMakeIdleRoutedMessage" />
    /// </summary>
    public static ServiceMakeIdleRoutedMessage ToServiceMakeIdleRoutedMessage(this GenericMessage generic)
    {
        // Same name rule as the other converters: a mismatch, including a null name, gives null
        // rather than an exception.
        if (generic.MessageName != typeof(ServiceMakeIdleRoutedMessage).Name) { return null; }
        return new ServiceMakeIdleRoutedMessage(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="ServiceShutdownRoutedMessage" />
    /// </summary>
    public static ServiceShutdownRoutedMessage ToServiceShutdownRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(ServiceShutdownRoutedMessage).Name) { return null; }
        return new ServiceShutdownRoutedMessage(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="ServiceStartedBroadcast" />
    /// </summary>
    public static ServiceStartedBroadcast ToServiceStartedBroadcast(this GenericMessage generic)
    {
        // The check compares against the broadcast's own type name, so a ServiceStatusBroadcast is
        // never accepted here even though both belong to the service group.
        if (generic.MessageName != typeof(ServiceStartedBroadcast).Name) { return null; }
        return new ServiceStartedBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="ServiceStatusBroadcast" />
    /// </summary>
    public static ServiceStatusBroadcast ToServiceStatusBroadcast(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(ServiceStatusBroadcast).Name) { return null; }
        return new ServiceStatusBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrHeartbeatBroadcast" />
    /// </summary>
    public static SvcMgrHeartbeatBroadcast ToSvcMgrHeartbeatBroadcast(this GenericMessage generic)
    {
        // Heartbeats are matched only by exact class name, so a heartbeat sent under any other
        // name yields null.
        if (generic.MessageName != typeof(SvcMgrHeartbeatBroadcast).Name) { return null; }
        return new SvcMgrHeartbeatBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrRunningServiceManagersRequest" />
    /// </summary>
    public static SvcMgrRunningServiceManagersRequest ToSvcMgrRunningServiceManagersRequest(this GenericMessage generic)
    {
        // The request and response types below have distinct names, so a request never converts to
        // its response type or the reverse.
        if (generic.MessageName != typeof(SvcMgrRunningServiceManagersRequest).Name) { return null; }
        return new SvcMgrRunningServiceManagersRequest(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrRunningServiceManagersResponse" />
    /// </summary>
    public static SvcMgrRunningServiceManagersResponse ToSvcMgrRunningServiceManagersResponse(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrRunningServiceManagersResponse).Name) { return null; }
        return new SvcMgrRunningServiceManagersResponse(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrRegisterLocalServiceRoutedMessage" />
    /// </summary>
    public static SvcMgrRegisterLocalServiceRoutedMessage ToSvcMgrRegisterLocalServiceRoutedMessage(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrRegisterLocalServiceRoutedMessage).Name) { return null; }
        return new SvcMgrRegisterLocalServiceRoutedMessage(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrUnavailableLocalServiceRequest" />
    /// </summary>
    public static SvcMgrUnavailableLocalServiceRequest ToSvcMgrUnavailableLocalServiceRequest(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrUnavailableLocalServiceRequest).Name) { return null; }
        return new SvcMgrUnavailableLocalServiceRequest(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrUnavailableLocalServiceResponse" />
    /// </summary>
    public static SvcMgrUnavailableLocalServiceResponse ToSvcMgrUnavailableLocalServiceResponse(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrUnavailableLocalServiceResponse).Name) { return null; }
        return new SvcMgrUnavailableLocalServiceResponse(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrSendServiceStatusRequestBroadcast" />
    /// </summary>
    public static SvcMgrSendServiceStatusRequestBroadcast ToSvcMgrSendServiceStatusRequestBroadcast(this GenericMessage generic)
    {
        // The expected name includes both the Request and Broadcast parts, so a sender must use
        // this exact class name for the match to succeed.
        if (generic.MessageName != typeof(SvcMgrSendServiceStatusRequestBroadcast).Name) { return null; }
        return new SvcMgrSendServiceStatusRequestBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrGetServiceInfoSnapshotRequest" />
    /// </summary>
    public static SvcMgrGetServiceInfoSnapshotRequest ToSvcMgrGetServiceInfoSnapshotRequest(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrGetServiceInfoSnapshotRequest).Name) { return null; }
        return new SvcMgrGetServiceInfoSnapshotRequest(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrGetServiceInfoSnapshotResponse" />
    /// </summary>
    public static SvcMgrGetServiceInfoSnapshotResponse ToSvcMgrGetServiceInfoSnapshotResponse(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrGetServiceInfoSnapshotResponse).Name) { return null; }
        return new SvcMgrGetServiceInfoSnapshotResponse(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrPurgeStoppedServicesRequestBroadcast" />
    /// </summary>
    public static SvcMgrPurgeStoppedServicesRequestBroadcast ToSvcMgrPurgeStoppedServicesRequestBroadcast(this GenericMessage generic)
    {
        // This converter only checks the name, so it behaves the same whether the message arrived
        // routed or broadcast.
        if (generic.MessageName != typeof(SvcMgrPurgeStoppedServicesRequestBroadcast).Name) { return null; }
        return new SvcMgrPurgeStoppedServicesRequestBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrGetActorTreeRequest" />
    /// </summary>
    public static SvcMgrGetActorTreeRequest ToSvcMgrGetActorTreeRequest(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrGetActorTreeRequest).Name) { return null; }
        return new SvcMgrGetActorTreeRequest(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrGetActorTreeResponse" />
    /// </summary>
    public static SvcMgrGetActorTreeResponse ToSvcMgrGetActorTreeResponse(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrGetActorTreeResponse).Name) { return null; }
        return new SvcMgrGetActorTreeResponse(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrStopOneServiceRoutedMessage" />
    /// </summary>
    public static SvcMgrStopOneServiceRoutedMessage ToSvcMgrStopOneServiceRoutedMessage(this GenericMessage generic)
    {
        // Stopping one service and stopping several are separate names, so each converter accepts
        // only its own kind.
        if (generic.MessageName != typeof(SvcMgrStopOneServiceRoutedMessage).Name) { return null; }
        return new SvcMgrStopOneServiceRoutedMessage(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrStopMultipleServicesBroadcast" />
    /// </summary>
    public static SvcMgrStopMultipleServicesBroadcast ToSvcMgrStopMultipleServicesBroadcast(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrStopMultipleServicesBroadcast).Name) { return null; }
        return new SvcMgrStopMultipleServicesBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrServiceHasShutdownBroadcast" />
    /// </summary>
    public static SvcMgrServiceHasShutdownBroadcast ToSvcMgrServiceHasShutdownBroadcast(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrServiceHasShutdownBroadcast).Name) { return null; }
        return new SvcMgrServiceHasShutdownBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrConsoleWriteLineBroadcast" />
    /// </summary>
    public static SvcMgrConsoleWriteLineBroadcast ToSvcMgrConsoleWriteLineBroadcast(this GenericMessage generic)
    {
        // The console text, if any, is read by the constructor; this method does not inspect or
        // validate the payload.
        if (generic.MessageName != typeof(SvcMgrConsoleWriteLineBroadcast).Name) { return null; }
        return new SvcMgrConsoleWriteLineBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrReportServicesRequestBroadcast" />
    /// </summary>
    public static SvcMgrReportServicesRequestBroadcast ToSvcMgrReportServicesRequestBroadcast(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrReportServicesRequestBroadcast).Name) { return null; }
        return new SvcMgrReportServicesRequestBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrReportServicesResponseBroadcast" />
    /// </summary>
    public static SvcMgrReportServicesResponseBroadcast ToSvcMgrReportServicesResponseBroadcast(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrReportServicesResponseBroadcast).Name) { return null; }
        return new SvcMgrReportServicesResponseBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrStartServicesBroadcast" />
    /// </summary>
    public static SvcMgrStartServicesBroadcast ToSvcMgrStartServicesBroadcast(this GenericMessage generic)
    {
        // As elsewhere, a non-matching name gives null, so callers must null-check before using
        // the result.
        if (generic.MessageName != typeof(SvcMgrStartServicesBroadcast).Name) { return null; }
        return new SvcMgrStartServicesBroadcast(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrGetServiceGroupsRequest" />
    /// </summary>
    public static SvcMgrGetServiceGroupsRequest ToSvcMgrGetServiceGroupsRequest(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrGetServiceGroupsRequest).Name) { return null; }
        return new SvcMgrGetServiceGroupsRequest(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrGetServiceGroupsResponse" />
    /// </summary>
    public static SvcMgrGetServiceGroupsResponse ToSvcMgrGetServiceGroupsResponse(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrGetServiceGroupsResponse).Name) { return null; }
        return new SvcMgrGetServiceGroupsResponse(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrUpdateServiceGroupRequest" />
    /// </summary>
    public static SvcMgrUpdateServiceGroupRequest ToSvcMgrUpdateServiceGroupRequest(this GenericMessage generic)
    {
        // A group update request is returned only for its exact type name, so its response message
        // yields null here.
        if (generic.MessageName != typeof(SvcMgrUpdateServiceGroupRequest).Name) { return null; }
        return new SvcMgrUpdateServiceGroupRequest(generic);
    }
    
    /// <summary>
    /// Converts a <see cref="GenericMessage" /> to a <see cref="SvcMgrUpdateServiceGroupResponse" />
    /// </summary>
    public static SvcMgrUpdateServiceGroupResponse ToSvcMgrUpdateServiceGroupResponse(this GenericMessage generic)
    {
        if (generic.MessageName != typeof(SvcMgrUpdateServiceGroupResponse).Name) { return null; }
        return new SvcMgrUpdateServiceGroupResponse(generic);
    }
}
