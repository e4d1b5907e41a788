/*
 * Reads one source's voltage and current readback in debug-controller mode, choosing the driver
 * call from the session's measure-when setting. Configure prepares the first fetch and Start
 * initiates debug-controller mode, both through the shared DriverOperations. Read is meant to
 * follow them, since the fetch and trigger paths rely on a configured, initiated session.
 * Readbacks from this strategy are never flagged as obsolete.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    internal sealed class DebugControllerFetchStrategy : IFetchStrategy
    {
        #region IDriverOperations Members

        public void Configure(DriverOperations driverOperations)
        {
            driverOperations.ConfigureFirstFetchForDebugControl();
        }

        public void Start(DriverOperations driverOperations)
        {
            driverOperations.DebugControllerModeInitiate();
        }

        public bool Read(DriverOperations driverOperations, string sourceName, out double voltageReadback, out double amperageReadback, out bool inCompliance,
                             out NationalInstruments.PrecisionDateTime timeStamp, out bool isReadbackValueObsolete)
        {
            // The session is looked up by source name in the active session collection, so a
            // session for this source must already exist.
            NationalInstruments.ModularInstruments.ZalvaRen.ZalvaRen session = driverOperations.ActiveSessionManager.SessionCollection[sourceName];

            NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen measurementWhen = session.Measurement.Configuration.MeasureWhen;
            // Set before branching because every path below returns a fresh readback, never a
            // stale one.
            isReadbackValueObsolete = false;
            if (measurementWhen == NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen.AutomaticallyAfterSourceComplete)
            {
                // With measurements taken automatically after source complete, existing samples
                // are fetched, passing the session's fetch backlog as the count.
                return driverOperations.FetchReadbackValue(sourceName, out voltageReadback, out
                    amperageReadback, out inCompliance, out timeStamp, session.Measurement.FetchBacklog);
            }
            else if (measurementWhen == NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen.OnMeasureTrigger)
            {
                // With on-measure-trigger, the driver fetches the readback and sends the trigger
                // in one debug-control call.
                return driverOperations.DebugControlFetchReadbackValueAndSendTrigger(sourceName, out voltageReadback,
                                                        out amperageReadback, out inCompliance, out timeStamp);
            }
            // Any other measure-when setting falls through to an on-demand measurement.
            return driverOperations.MeasureReadbackValue(sourceName, out voltageReadback,
                                                         out amperageReadback, out inCompliance, out timeStamp);
        }
        #endregion
    }
}
