/*
 * Supplies the SMU form of the cached monitor-mode fetch strategy: a NaN placeholder measurement,
 * cached readback through DriverOperations, and live-monitor support looked up per source.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

internal sealed class MonitorModeCachedSmuFetchStrategy : MonitorModeCachedFetchStrategy
{
    public override NationalInstruments.InstrumentFramework.Vps.IMeasurement GetDefaultMeasurement()
    {
        // Both numeric values are NaN, the flag is false and the timestamp is the call time.
        return new NationalInstruments.InstrumentFramework.Vps.SmuMeasurement(double.NaN, double.NaN, NationalInstruments.PrecisionDateTime.Now, false);
    }

    public override bool ReadCachedMeasurement(
        DriverOperations driverOperations,
        string sourceName,
        out NationalInstruments.InstrumentFramework.Vps.IMeasurement measurement,
        out ulong changeCounter,
        out NationalInstruments.InstrumentFramework.Vps.SourceMode sourceMode)
    {
        return driverOperations.CachedMeasureReadbackValue(sourceName, out measurement, out changeCounter, out sourceMode);
    }

    public override bool SupportsLiveMonitor(
        DriverOperations driverOperations,
        string sourceName)
    {
        // Indexes a per-source lookup by name, so a source name that is not present behaves
        // however that indexer handles a missing key.
        return driverOperations.ActiveSessionManager.SupportsLiveMonitorForSource[sourceName];
    }
}
