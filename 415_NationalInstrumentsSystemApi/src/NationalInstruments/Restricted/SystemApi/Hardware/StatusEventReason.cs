namespace NationalInstruments.Restricted.SystemApi.Hardware
{
    /// <summary>
    /// Reasons the native library gives with a status event; numbered from zero in declaration
    /// order, like <see cref="ItemEventReason"/>.
    /// </summary>
    internal enum StatusEventReason
    {
        RefreshStarted,
        RefreshCompleted,
        SystemStatusOperationCompleted,
        SystemConnectionLost,
    }
}
