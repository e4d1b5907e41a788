/*
 * Per-channel state for TEDS scans: whether a scan can be requested or is already requested, and
 * when the last one ran. It also has methods to request, configure, complete and reset a scan, and
 * to manage its messages.
 */
using System;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Teds
{
    public interface ITedsScanRequester
    {
        string PhysicalChannelName { get; }
        bool CanRequestTedsScan { get; }
        bool TedsScanRequested { get; }
        DateTime LastTedsScanTimestamp { get; }
        void RequestTedsScan();
        void ConfigureTedsScanRequest(JsonTedsScanRequestBuilder tedsScanRequestBuilder);
        void CompleteTedsScanRequest(TedsInformation tedsInformation, DateTime tedsScanTimestamp);
        void ResetRequesterState();
        void ClearTedsScanMessages();
        bool HasTedsScanMessages();
    }
}
