/*
 * Fetch strategy for source and sample mode in which readbacks come from an explicit measure call.
 * Configure and Start set up and initiate the measurement through the driver operations. Each Read
 * then forwards to MeasureReadbackValue and returns its success flag.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    /// <summary>
    ///     Fetch strategy for source and sample mode that obtains readbacks by an explicit measure call.
    /// </summary>
    internal sealed class SourceAndSampleMeasureFetchStrategy : IFetchStrategy
    {
        public void Configure(DriverOperations driverOperations)
        {
            driverOperations.ConfigureMeasureForSourceAndSampleMode();
        }

        public void Start(DriverOperations driverOperations)
        {
            driverOperations.SourceAndSampleModeMeasureInitiate();
        }

        public bool Read(DriverOperations driverOperations, string sourceName, out double voltageReadback, out double amperageReadback, out bool inCompliance, out PrecisionDateTime timeStamp, out bool isReadbackValueObsolete)
        {
            // Each Read takes a fresh measurement, so the readback is never flagged as obsolete.
            isReadbackValueObsolete = false;

            return driverOperations.MeasureReadbackValue(sourceName, out voltageReadback, out amperageReadback, out inCompliance, out timeStamp);
        }
    }
}
