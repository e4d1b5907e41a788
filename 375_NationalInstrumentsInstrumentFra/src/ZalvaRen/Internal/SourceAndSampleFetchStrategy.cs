namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    /// <summary>
    ///     Fetch strategy for source and sample mode: readbacks are fetched from the device
    ///     and a trigger is sent for the next sample.
    /// </summary>
    internal sealed class SourceAndSampleFetchStrategy : IFetchStrategy
    {
        /// <summary>
        /// Sets up fetch-based readback; Read later fetches and triggers the next sample, so Start
        /// must run before the first Read.
        /// </summary>
        public void Configure(DriverOperations driverOperations)
        {
            driverOperations.ConfigureFetchForSourceAndSampleMode();
        }

        public void Start(DriverOperations driverOperations)
        {
            driverOperations.SourceAndSampleModeFetchInitiate();
        }

        /// <summary>
        /// Fetch readbacks are never flagged obsolete; freshness comes from the trigger-per-read
        /// cycle.
        /// </summary>
        public bool Read(DriverOperations driverOperations, string sourceName, out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp, out bool isReadbackValueObsolete)
        {
            isReadbackValueObsolete = false;
            
            return driverOperations.StandaloneFetchReadbackValueAndSendTrigger(sourceName, out voltageReadback, out amperageReadback, out inCompliance, out timeStamp);
        }
    }
}
