/*
 * Base for standalone-controller strategies, in which subclasses supply Start and Stop. Channel
 * sessions are created and looked up in standalone mode through the ActiveSessionManager. Close,
 * ClearConfiguration and ConfigureMonitorMode each only clear that manager.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    using System.Collections.Generic;

    internal abstract class StandaloneControllerDriverOperationsStrategy : IDriverOperationsStrategy
    {
        public abstract void Start(DriverOperations driverOperations);

        public abstract void Stop(DriverOperations driverOperations);

        public void CreateSessionForChannel(DriverOperations driverOperations, SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            driverOperations.ActiveSessionManager.CreateSessionForStandaloneMode(sourceIdInfo, sessionType);
        }

        public bool QueryChannelEnabled(DriverOperations driverOperations, string sourceName)
        {
            return driverOperations.ActiveSessionManager.SessionExistsForSourceInStandaloneMode(sourceName);
        }

        public void Close(DriverOperations driverOperations)
        {
            driverOperations.ActiveSessionManager.Clear();
        }

        public void ClearConfiguration(DriverOperations driverOperations)
        {
            driverOperations.ActiveSessionManager.Clear();
        }

        public void ConfigureMonitorMode(DriverOperations driverOperations, IEnumerable<string> activeSources)
        {
            // No monitor sessions are created in standalone mode, and activeSources is ignored, so
            // this call only drops the existing sessions.
            driverOperations.ActiveSessionManager.Clear();
        }

        public void ValidateExistingSessions(DriverOperations driverOperations)
        {
            // Validation is left to the driver operations' standalone-session check.
            driverOperations.ValidateStandaloneSessions();
        }
    }
}
