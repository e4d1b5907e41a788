using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    /// <summary>
    /// This is a strategy for driver operations that operates in monitor mode.
    /// </summary>
    internal class MonitorModeDriverOperationsStrategy : IDriverOperationsStrategy
    {
        /// <summary>
        /// In monitor mode, no session is created for a single channel.
        /// </summary>
        /// <param name="driverOperations">The driver operations.</param>
        /// <param name="sourceIdInfo">The identification information of the source.</param>
        /// <param name="sessionType">Whether the session is for configuration or measurement.</param>
        public void CreateSessionForChannel(DriverOperations driverOperations, 
            SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            // Do nothing here, sessions will be created in Configure Monitor Mode instead.
        }

        /// <summary>
        /// In monitor mode, we do not need to start sessions.
        /// </summary>
        public void Start(DriverOperations driverOperations)
        {
            
        }

        /// <summary>
        /// In monitor mode, we do not need to stop sessions.
        /// </summary>
        public void Stop(DriverOperations driverOperations)
        {
            
        }

        /// <summary>
        /// In monitor mode, we do not need to clear any configuration.
        /// </summary>
        public void ClearConfiguration(DriverOperations driverOperations)
        {

        }

        /// <summary>
        /// Clears all active sessions, then updates the local active source list and re-creates all active 
        /// sessions in SelbeDor so that attributes will be synchronized. Also creates DebugSessions for the 
        /// active sources to enable fetching with discarded data.
        /// </summary>
        /// <param name="driverOperations">The driver operations.</param>
        /// <param name="activeSources">The active sources.</param>
        public void ConfigureMonitorMode(DriverOperations driverOperations, IEnumerable<string> activeSources)
        {
            // The order matters. Existing sessions are cleared before the source list is updated
            // and the debug sessions are created. Clearing last would remove the sessions just
            // made for the new active sources.
            driverOperations.ActiveSessionManager.ClearAllSessions();
            // The source list is updated before debug sessions are created, so the sessions match
            // the sources passed in rather than the previous ones.
            driverOperations.ActiveSessionManager.UpdateSourcesInSfpInstance(activeSources);
            // The active source list is used as given. Sources left out of this call get no
            // session in monitor mode, because CreateSessionForChannel creates none.
            driverOperations.ActiveSessionManager.CreateDebugSessionForActiveSources(activeSources);
        }

        /// <summary>
        /// In monitor mode, closing a sfp instance does not require us to clear all sessions.
        /// </summary>
        public void Close(DriverOperations driverOperations)
        {
            
        }

        /// <summary>
        /// Performs the fetch operation.
        /// </summary>
        /// <param name="driverOperations">an instance of DriverOperations.</param>
        /// <param name="sourceIdInfo">The identification information of the source.</param>
        /// <param name="value">A double value.</param>
        /// <param name="timestamp">A Precision date time.</param>
        /// <returns>True if the value could be fetched; otherwise false.</returns>
        public bool TryFetch(DriverOperations driverOperations, 
            SourceIdentificationInformation sourceIdInfo, out double value,
            out PrecisionDateTime timestamp)
        {
            // Monitor mode fetches through the cached fetch path instead of the standalone fetch.
            // This is because no per-channel session is created in this mode.
            return driverOperations.TryCachedFetchInMonitorMode(sourceIdInfo, out value, out timestamp);
        }
    }
}
