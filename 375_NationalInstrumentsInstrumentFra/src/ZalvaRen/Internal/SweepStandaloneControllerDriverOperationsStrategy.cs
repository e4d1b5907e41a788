/*
 * Standalone-controller strategy for sweep mode. Start and Stop call the driver's sweep session
 * operations, and the base class handles all session management.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    internal sealed class SweepStandaloneControllerDriverOperationsStrategy : StandaloneControllerDriverOperationsStrategy
    {
        public override void Start(DriverOperations driverOperations)
        {
            driverOperations.StartSweepSessions();
        }

        public override void Stop(DriverOperations driverOperations)
        {
            driverOperations.StopSweepSessions();
        }
    }
}
