/*
 * Supplies the LCR form of the cached monitor-mode fetch strategy. It provides an all-NaN
 * placeholder measurement and reads cached LCR readback through DriverOperations. It also reports
 * that live monitoring is not supported for any source.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

internal sealed class MonitorModeCachedLcrFetchStrategy : MonitorModeCachedFetchStrategy
{
    /// <summary>
    /// Every numeric and complex field is NaN and both compliance flags are false, so the
    /// placeholder holds no measured value. Only the timestamp is live: it is taken when the method
    /// is called.
    /// </summary>
    public override NationalInstruments.InstrumentFramework.Vps.IMeasurement GetDefaultMeasurement()
    {
        return new NationalInstruments.InstrumentFramework.Vps.LcrMeasurement(
            double.NaN,
            double.NaN,
            double.NaN,
            new NationalInstruments.ComplexDouble(double.NaN, double.NaN),
            new NationalInstruments.ComplexDouble(double.NaN, double.NaN),
            new NationalInstruments.ComplexDouble(double.NaN, double.NaN),
            double.NaN,
            double.NaN,
            new NationalInstruments.ComplexDouble(double.NaN, double.NaN),
            double.NaN,
            double.NaN,
            double.NaN,
            double.NaN,
            double.NaN,
            double.NaN,
            double.NaN,
            double.NaN,
            double.NaN,
            double.NaN,
            false,
            false,
            NationalInstruments.PrecisionDateTime.Now);
    }

    /// <summary>
    /// Passes through to CachedMeasureLcrReadbackValue, which fills the measurement, change counter
    /// and source mode and returns the result flag.
    /// </summary>
    public override bool ReadCachedMeasurement(
        DriverOperations driverOperations,
        string sourceName,
        out NationalInstruments.InstrumentFramework.Vps.IMeasurement measurement,
        out ulong changeCounter,
        out NationalInstruments.InstrumentFramework.Vps.SourceMode sourceMode)
    {
        return driverOperations.CachedMeasureLcrReadbackValue(sourceName, out measurement, out changeCounter, out sourceMode);
    }

    /// <summary>
    /// Returns false for every source; neither argument is used.
    /// </summary>
    public override bool SupportsLiveMonitor(
        DriverOperations driverOperations,
        string sourceName)
    {
        return false;
    }
}
