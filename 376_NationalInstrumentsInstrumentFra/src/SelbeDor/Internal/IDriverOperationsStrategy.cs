/*
 * Defines the operations whose behavior depends on the mode of operation, and each member receives
 * the DriverOperations to act on. The monitor-mode implementation creates sessions only in
 * ConfigureMonitorMode and leaves Start, Stop, ClearConfiguration and Close empty. The standalone
 * implementation creates a session per channel and clears all sessions on Close.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    /// <summary>
    /// A strategy for driver operations that depends on the mode of operation.
    /// </summary>
    internal interface IDriverOperationsStrategy
    {
        void CreateSessionForChannel(DriverOperations driverOperations,
            SourceIdentificationInformation sourceIdInfo, SessionType sessionType);

        void Start(DriverOperations driverOperations);

        void Stop(DriverOperations driverOperations);

        void ClearConfiguration(DriverOperations driverOperations);

        void ConfigureMonitorMode(DriverOperations driverOperations, IEnumerable<string> activeSources);

        void Close(DriverOperations driverOperations);

        bool TryFetch(DriverOperations driverOperations,
            SourceIdentificationInformation sourceIdInfo, out double value, out PrecisionDateTime timestamp);
    }
}
