/*
 * Implements the driver-operation strategy for debug-controller mode, where every call receives
 * the shared DriverOperations and delegates to it. Sessions are created one source at a time
 * through the active session manager's debug-mode path. Channel enablement is reported as whether
 * such a debug session exists. Start runs the source and sample sessions, while Stop and
 * validation both stop the debug-controller sessions. Close, clear-configuration and monitor-mode
 * setup perform no work here.
 */
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    internal sealed class DebugControllerDriverOperationsStrategy : IDriverOperationsStrategy
    {
        #region IDriverOperations Members

        public void CreateSessionForChannel(DriverOperations driverOperations, SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            // A session is created only when none exists yet for this source and session type, so
            // repeated calls for the same channel are no-ops.
            if (!driverOperations.ActiveSessionManager.SessionCollection.ContainsSession(sourceIdInfo.Source, sessionType))
            {
                // The debug-mode creator takes a list, so the single source is wrapped in a
                // one-element list.
                IList<string> channels = new List<string> { sourceIdInfo.Source };
                driverOperations.ActiveSessionManager.CreateSessionsForDebugMode(channels);
            }
        }

        public bool QueryChannelEnabled(DriverOperations driverOperations, string sourceName)
        {
            // A channel counts as enabled exactly when a debug-mode session exists for its source
            // name.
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
            driverOperations.StartSourceAndSampleSessions();
        }

        public void Stop(DriverOperations driverOperations)
        {
            driverOperations.StopDebugControllerSessions();
        }

        public void ConfigureMonitorMode(DriverOperations driverOperations, IEnumerable<string> activeSources)
        {

        }

        public void ValidateExistingSessions(DriverOperations driverOperations)
        {
            // Validation is done by stopping the debug-controller sessions, the same call that
            // Stop makes.
            driverOperations.StopDebugControllerSessions();
        }
        #endregion
    }
}
