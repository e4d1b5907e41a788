using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    /// <summary>
    /// This is a strategy for driver operations that operates in standalone mode.
    /// </summary>
    internal class StandaloneModeDriverOperationsStrategy : IDriverOperationsStrategy
    {
        /// <summary>
        /// Assigns an IVI-C session for specified channel, clears all active sessions first.
        /// </summary>
        /// <param name="driverOperations">The driver operations.</param>
        /// <param name="sourceIdInfo">The identification information of the source.</param>
        /// <param name="sessionType">Whether the session is for configuration or measurement.</param>
        public void CreateSessionForChannel(DriverOperations driverOperations,
            SourceIdentificationInformation sourceIdInfo, SessionType sessionType)
        {
            // Session creation for standalone mode is delegated entirely to the session manager.
            // The session type selects a configuration or a measurement session.
            driverOperations.ActiveSessionManager.CreateSessionForStandaloneMode(sourceIdInfo, sessionType);
        }

        /// <summary>
        /// This starts up all of the sessions.
        /// </summary>
        /// <param name="driverOperations">The driver operations.</param>
        public void Start(DriverOperations driverOperations)
        {
            // In standalone mode this strategy starts acquisition itself. The monitor-mode
            // strategy leaves Start and Stop empty.
            driverOperations.InitiateStandaloneModeSessions();
        }

        /// <summary>
        /// This stops all of the sessions.
        /// </summary>
        public void Stop(DriverOperations driverOperations)
        {
            // Stop aborts the sessions that Start initiated. In this mode both calls act on the
            // sessions created per channel.
            driverOperations.AbortStandaloneModeSessions();
        }

        /// <summary>
        /// This clears the configuration on all of the sessions.
        /// </summary>
        /// <remarks>
        /// This may throw because the sessions may not be initialized.
        /// </remarks>
        public void ClearConfiguration(DriverOperations driverOperations)
        {
            // Callers must expect exceptions here, because sessions may not be initialized yet.
            driverOperations.ActiveSessionManager.ClearConfigurationInStandaloneMode();
        }

        /// <summary>
        /// Clears all active sessions since creating sessions in monitor mode is unnecessary in standalone mode.
        /// </summary>
        public void ConfigureMonitorMode(DriverOperations driverOperations, IEnumerable<string> activeSources)
        {
            // In standalone mode this only tears sessions down and recreates none. Sessions come
            // back only through CreateSessionForChannel.
            driverOperations.ActiveSessionManager.ClearAllSessions();
        }

        /// <summary>
        ///  Clears all active sessions.
        /// </summary>
        public void Close(DriverOperations driverOperations)
        {
            // Unlike monitor mode, closing here clears every active session.
            driverOperations.ActiveSessionManager.ClearAllSessions();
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
            SourceIdentificationInformation sourceIdInfo, out double value, out PrecisionDateTime timestamp)
        {
            // Standalone fetch uses the per-channel sessions, not the cached monitor-mode path.
            return driverOperations.TryFetchInStandaloneMode(sourceIdInfo, out value, out timestamp);
        }
    }
}
