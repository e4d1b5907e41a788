/*
 * Implements the driver operations for monitor mode. Close, Start, Stop and CreateSessionForSource
 * do nothing here. ConfigureMonitorMode is the only method that builds sessions: it rebuilds debug
 * sessions for the active sources, and QueryChannelEnabled and ShouldStartAfterMonitorModeChange
 * then inspect those sessions.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ModularInstruments.DrateMex;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    /// <summary>
    ///     Strategy used when the driver is in monitor mode.
    /// </summary>
    internal sealed class MonitorModeDriverOperationsStrategy : IDriverOperationsStrategy
    {
        public void Close(ActiveSessionManager activeSessionManager)
        {
            /* Does nothing */
        }

        public void ConfigureMonitorMode(ActiveSessionManager activeSessionManager, IEnumerable<string> activeSources)
        {
            // Sessions are cleared before the source list is updated and debug sessions are
            // recreated, so a session for a source that is no longer active does not survive the
            // change.
            activeSessionManager.ClearAllSessions();
            activeSessionManager.UpdateSourcesInSfpInstance(activeSources);
            activeSessionManager.CreateDebugSessionForActiveSources(activeSources);
        }

        public void CreateSessionForSource(ActiveSessionManager activeSessionManager, SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            /* Does nothing */
        }

        public void Start(ActiveSessionManager activeSessionManager)
        {
            /* Does nothing */
        }

        public void Stop(ActiveSessionManager activeSessionManager)
        {
            /* Does nothing */
        }

        public bool QueryChannelEnabled(ActiveSessionManager activeSessionManager, SourceIdentificationInformation sourceIdInfo)
        {
            return activeSessionManager.SessionExistsForSourceInDebugMode(sourceIdInfo);
        }

        public bool ShouldStartAfterMonitorModeChange(ActiveSessionManager activeSessionManager, IEnumerable<string> activeSources)
        {
            // This returns true only when at least one active source has a session whose hardware
            // reports Running. An empty source list, or sources without sessions, yield false.
            return activeSources.Any(source =>
            {
                var session = activeSessionManager.GetSessionForSource(source);
                if (session == null)
                {
                    return false;
                }

                return session.Utility.HardwareState == DrateMexHardwareState.Running;
            });
        }
    }
}
