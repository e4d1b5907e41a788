/*
 * Implements the controller-mode variant of IDriverOperationsStrategy by delegating to
 * DriverOperations and its ActiveSessionManager; clearing, monitor-mode setup and closing do
 * nothing in this mode.
 */
namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    using System.Collections.Generic;

    internal class ControllerModeDriverOperationsStrategy : IDriverOperationsStrategy
    {
        public void CreateSessionForChannel(DriverOperations driverOperations, SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            // Only a missing session triggers creation. ValidateSessionsInDebugControllerMode
            // stores it as DebugSession whatever sessionType was asked for, and its exceptions
            // reach the caller.
            if (!driverOperations.ActiveSessionManager.SessionCollection.ContainsSession(sourceIdInfo.Source, sessionType))
            {
                var sourcesToBeValidated = new List<string> { sourceIdInfo.Source };
                driverOperations.ActiveSessionManager.ValidateSessionsInDebugControllerMode(sourcesToBeValidated);
            }
        }

        public void Start(DriverOperations driverOperations)
        {
            driverOperations.InitiateControllerModeSessions();
        }

        public void Stop(DriverOperations driverOperations)
        {
            driverOperations.AbortControllerModeSessions();
        }

        public void ClearConfiguration(DriverOperations driverOperations)
        {
        }

        public void ConfigureMonitorMode(DriverOperations driverOperations, IEnumerable<string> activeSources)
        {
        }

        public void Close(DriverOperations driverOperations)
        {
        }

        public bool TryFetch(DriverOperations driverOperations, SourceIdentificationInformation sourceIdInfo, out double value, out PrecisionDateTime timestamp)
        {
            // Fetching goes through the controller-mode path of DriverOperations, which fills
            // value and timestamp.
            return driverOperations.TryFetchInControllerMode(sourceIdInfo, out value, out timestamp);
        }
    }
}
