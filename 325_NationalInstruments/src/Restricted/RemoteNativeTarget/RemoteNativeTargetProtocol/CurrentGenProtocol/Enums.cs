using System;
using System.CodeDom.Compiler;

namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol
{
    [GeneratedCode("Hand", "0")]
    public enum OpCode
    {
        NoOp = 0,
        [Obsolete("This opcode has been deprecated and should not be used in production code", false)]
        Unused1 = 1,
        Ping = 2,
        Attach = 3,
        DoResetCommand = 5,
        RequestChannel = 6,
        PublishChannel = 7,
        DownLoadImageError = 8,
        DownLoadImage = 9,
        Disconnect = 11,
        CloseInstrument = 13,
        ReportHierarchyInfo = 14,
        CleanUpTestSet = 18,
        Sync = 24,
        OneButtonAlertAck = 72,
        TwoButtonAlertAck = 73,
        PingReplyToELV = 77,
        GetConfigurationInfo = 78,
        SendConfigurationInfo = 79,
        GetElvErrors = 82,
        ClearChartHistory = 88,
        [Obsolete("This opcode has been deprecated and should not be used in production code", false)]
        DownloadNextGenManifestDeprecated = 98,
        [Obsolete("This opcode has been deprecated and should not be used in production code", false)]
        BeginDeploymentDeprecated = 102,
        [Obsolete("This opcode has been deprecated and should not be used in production code", false)]
        EndDeploymentDeprecated = 103,
        [Obsolete("This opcode has been deprecated and should not be used in production code", false)]
        RequestLinkObjImageAckDeprecated = 105,
        RTransaction = 106,
        RAsyncMethod = 107,
        RTxList = 109,
        NextGenThreeButtonAlertAck = 112,
        NextGenDetailsDisplayDialogAck = 113,
        NextGenSubVICalleeInfo = 114,
        NextGenGetComponentsDebugInfo = 115,
        PingAck = 1103,
        DisconnectAck = 1106,
        DoResetCommandAck = 1108,
        DownLoadAck = 1112,
        VIStateInfo = 1118,
        HierarchyInfo = 1121,
        CleanedUpTestSet = 1124,
        InstrumentClosed = 1125,
        AttachAck = 1126,
        SyncAck = 1129,
        AutoProbeVal = 1186,
        PingFromELV = 1200,
        GetConfigurationInfoAck = 1202,
        GetElvErrorsAck = 1205,
        CloseInstrumentFailed = 1210,
        [Obsolete("This opcode has been deprecated and should not be used in production code", true)]
        DownloadManifestAckDeprecated = 1226,
        [Obsolete("This opcode has been deprecated and should not be used in production code", true)]
        RequestLinkObjImageDeprecated = 1227,
        [Obsolete("This opcode has been deprecated and should not be used in production code", true)]
        VITdInfo = 1230,
        NextGenOneButtonAlert = 1231,
        NextGenTwoButtonAlert = 1232,
        NextGenThreeButtonAlert = 1233,
        NextGenDetailsDisplayDialog = 1234,
        NextGenSubVICalleeInfoAck = 1235,
        NextGenUserDialogOpened = 1236,
        NextGenUserDialogClosed = 1237,
        NextGenComponentsDebugInfo = 1238,
    }

    [GeneratedCode("Hand", "0")]
    enum MethodId : uint
    {
        SetVIExecState = 21u,
        SetVIFreeRun = 23u,
        SetSubVINotReservable = 24u,
        IncDecReservedCount = 25u,
        GoPrivate = 27u,
        VIIsReserved = 28u,
        VIIsReservedClear = 29u,
        CallCleanupProcs = 32u,
        CallResetCleanupProcs = 33u,
        SignalFPActivity = 34u,
        UpdateRunningState = 35u,
        SetDsFpHeapStatus = 39u,
        FPDCOOpFlagsSet = 40u,
        SetDsWindowStatus = 41u,
        OpValueUpdate = 42u,
        ChangeUserBreakpoints = 11u,
        ChangeDebugState = 12u,
        Fire = 13u,
        EnQPendingNode = 14u,
        ShowBreakNodeIdx = 15u,
        StartHiliting = 16u,
        [Obsolete("Setting temp breakpoint on callers is now done explicitly by finding the caller's debugger on the host and setting a temp breakpoint." +
            "\r\n                    All code related to this method id was also removed along with the changeset that deprecated it.", false)]
        SetTmpBreakPtAtCallerNIdx = 17u,
        SubVICall = 18u,
        SetOpenFPWhenSteppedIn = 19u,
        ChangeSignalProbed = 51u,
        UpdateProbeValue = 52u,
        DebugSync = 700u,
        UpdateDCOFromExecData = 36u,
        UpdateDCOFromOpData = 37u,
        VITDInfo = 49u,
        ReserveHierarchy = 53u,
        ReserveHierarchyAck = 54u,
        NGAddRemoteDataspaceMonitor = 55u,
        NGRemoveRemoteDataspaceMonitor = 56u,
        NGGetTopLevelCallerVI = 57u,
        NGGetTopLevelCallerVIAck = 58u,
        RequestComponentDebugFilePaths = 200u,
        ComponentDebugFilePaths = 201u,
    }

    enum ProtocolState
    {
        Uninitialized = 0,
        Disconnected = 1,
        EstablishingConnection = 2,
        SendingHail = 3,
        Connected = 4,
        SendingDisconnect = 5,
        SendingDisconnectAck = 6,
    }
}
