/*
 * Declares the steps a driver strategy performs on an ActiveSessionManager: creating a session per
 * source, starting, stopping, setting monitor mode from active source names, closing, querying
 * whether a channel is enabled and deciding whether to start after a monitor mode change. Every
 * member takes the manager as an argument, so an implementation need not hold it between calls.
 */
using NationalInstruments.InstrumentFramework.FGen.Internal;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    internal interface IDriverOperationsStrategy
    {
        void CreateSessionForSource(ActiveSessionManager activeSessionManager, SourceIdentificationInformation sourceIdInfo, SessionType sessionType);
        void Start(ActiveSessionManager activeSessionManager);
        void Stop(ActiveSessionManager activeSessionManager);
        void ConfigureMonitorMode(ActiveSessionManager activeSessionManager, IEnumerable<string> activeSources);
        void Close(ActiveSessionManager activeSessionManager);
        bool QueryChannelEnabled(ActiveSessionManager activeSessionManager, SourceIdentificationInformation sourceIdInfo);
        bool ShouldStartAfterMonitorModeChange(ActiveSessionManager activeSessionManager, IEnumerable<string> activeSources);
    }
}
