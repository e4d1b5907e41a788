using System.Collections.Generic;
using NationalInstruments.ModularInstruments.DrateMex;

namespace NationalInstruments.InstrumentFramework.DrateMex.Internal
{
    /// <summary>
    ///     Driver operations strategy used when the driver is in standalone mode.
    /// </summary>
    internal sealed class StandaloneModeDriverOperationsStrategy : IDriverOperationsStrategy
    {
        public void Close(ActiveSessionManager activeSessionManager)
        {
            // Only standalone mode closes sessions, because it owns them.
            activeSessionManager.Close();
        }

        public void ConfigureMonitorMode(ActiveSessionManager activeSessionManager, IEnumerable<string> activeSources)
        {
            // Entering monitor mode from standalone clears the sessions but does not rebuild any.
            activeSessionManager.ClearAllSessions();
        }

        public void CreateSessionForSource(ActiveSessionManager activeSessionManager, SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            // The manager decides whether a session already exists, so repeated calls are expected
            // to be harmless.
            activeSessionManager.CreateSessionIfNecessaryForStandaloneMode(sourceIdInfo, sessionType);
        }

        public void Start(ActiveSessionManager activeSessionManager)
        {
            activeSessionManager.Start();
        }

        public void Stop(ActiveSessionManager activeSessionManager)
        {
            activeSessionManager.Stop();
        }

        public bool QueryChannelEnabled(ActiveSessionManager activeSessionManager, SourceIdentificationInformation sourceIdInfo)
        {
            // In standalone mode, we always have the session we need (that was created
            // before Initialize() was called). We don't need to use a debug session.
            return activeSessionManager.SessionExistsForSourceInStandaloneMode(sourceIdInfo);
        }

        public bool ShouldStartAfterMonitorModeChange(ActiveSessionManager activeSessionManager, IEnumerable<string> activeSources)
        {
            return true;
        }
    }
}
