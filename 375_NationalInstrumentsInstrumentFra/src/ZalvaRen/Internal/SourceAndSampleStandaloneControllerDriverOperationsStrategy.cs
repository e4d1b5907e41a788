/*
 * Standalone-controller strategy for source and sample mode. Start and Stop call the driver's
 * source-and-sample session operations, and the base class handles all session management.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    internal sealed class SourceAndSampleStandaloneControllerDriverOperationsStrategy : StandaloneControllerDriverOperationsStrategy
    {
        public override void Start(DriverOperations driverOperations)
        {
            driverOperations.StartSourceAndSampleSessions();
        }

        public override void Stop(DriverOperations driverOperations)
        {
            driverOperations.StopSourceAndSampleSessions();
        }
    }
}
