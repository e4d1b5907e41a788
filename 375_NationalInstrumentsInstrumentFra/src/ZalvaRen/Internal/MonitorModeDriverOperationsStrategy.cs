/*
 * Implements driver operations for monitor mode, where sessions come only from
 * ConfigureMonitorMode and are looked up as debug-mode sessions. Creating a channel session,
 * closing, clearing the configuration, starting, stopping and validating all do nothing here.
 * ConfigureMonitorMode resets the session manager and then rebuilds its sources list and debug
 * sessions from the sources it is given.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    using System.Collections.Generic;

    /// <summary>
    /// Strategy specific to Monitor modes.
    /// </summary>
    internal sealed class MonitorModeDriverOperationsStrategy : IDriverOperationsStrategy
    {
        public void CreateSessionForChannel(DriverOperations driverOperations, SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
        }

        public bool QueryChannelEnabled(DriverOperations driverOperations, string sourceName)
        {
            // A channel counts as enabled only if a debug-mode session exists for it, and in this
            // class only ConfigureMonitorMode creates such sessions.
            return driverOperations.ActiveSessionManager.SessionExistsForSourceInDebugMode(sourceName);
        }

        public void Close(DriverOperations driverOperations)
        {
        }

        public void ClearConfiguration(DriverOperations driverOperations)
        {
        }

        public void Start(DriverOperations driverOperations)
        {
        }

        public void Stop(DriverOperations driverOperations)
        {
        }

        public void ConfigureMonitorMode(DriverOperations driverOperations, IEnumerable<string> activeSources)
        {
            // Clearing first means the sources list and debug sessions are rebuilt from
            // activeSources alone, rather than added to what an earlier call left behind.
            driverOperations.ActiveSessionManager.Clear();
            driverOperations.ActiveSessionManager.UpdateSourcesList(activeSources);
            driverOperations.ActiveSessionManager.CreateSessionsForDebugMode(activeSources);
        }

        public void ValidateExistingSessions(DriverOperations driverOperations)
        {
        }
    }
}
