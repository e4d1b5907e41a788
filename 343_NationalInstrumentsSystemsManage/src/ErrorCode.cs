namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// The status codes of Systems Management Server and its jobs: HRESULTs, where zero and positive
    /// codes succeed and negative codes fail (<see cref="Utilities.IsFatal"/>). The codes the service
    /// sends share their values with the system configuration codes (Fail, Unexpected, ResponseSyntax,
    /// ...); the client's own codes take free values in the same 0x8004xxxx range.
    /// </summary>
    public enum ErrorCode
    {
        Success = 0,
        SuccessWithWarning = 1,
        Fail = -2147467259,
        Unexpected = -2147418113,
        ItemDoesNotExist = -2147220619,
        ResponseSyntax = -2147220606,
        SystemNotFound = -2147220559,
        ConnectionRefused = -2147220334,
        Timeout = -2147220323,
        ResponseNull = -2147220180,
        FormatNotRecognized = -2147220179,
        SystemsManagementException = -2147220178,
        SmsInvalidInputArgument = -2147220177,
        Exception = -2147220176,
        RemoteJobExecutionTimeoutWithRetry = -2147220175,
        ERR_GeneralSystemsManagementError = -2147220174,
        ERR_InvalidLogin = -2147220173,
        ERR_InvalidTarget = -2147220172,
    }
}
