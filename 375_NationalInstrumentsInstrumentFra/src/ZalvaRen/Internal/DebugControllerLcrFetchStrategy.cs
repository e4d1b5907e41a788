/*
 * Reads LCR values under debug control. Configure hands first-fetch setup to DriverOperations.
 * Read looks up the session's MeasureWhen setting and uses it to choose between a backlog fetch, a
 * fetch that also sends a trigger, and a direct measure. Configure is expected to run before Read.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

internal sealed class DebugControllerLcrFetchStrategy : IFetchStrategy
{
    public void Configure(
        DriverOperations driverOperations,
        SourceIdentificationInformation sourceIdInfo,
        NationalInstruments.InstrumentFramework.Vps.FetchSettings fetchSettings)
    {
        driverOperations.ConfigureFirstFetchForDebugControl(sourceIdInfo, fetchSettings);
    }

    public bool Read(
        DriverOperations driverOperations,
        string sourceName,
        out NationalInstruments.InstrumentFramework.Vps.IMeasurement lcrMeasurement,
        out bool isReadbackValueObsolete)
    {
        // MeasureWhen is read from the session-level measurement configuration for this source,
        // with no IsCxpSession check. The result is the only input that decides which readback
        // path runs below.
        NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen measureWhen =
            driverOperations.ActiveSessionManager.SessionCollection[sourceName].Measurement.Configuration.MeasureWhen;
        // Always false on every path, so this strategy never reports a readback as obsolete.
        isReadbackValueObsolete = false;
        if (measureWhen == NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen.OnDemand)
        {
            // In on-demand mode the backlog count is queried first and passed to
            // FetchLcrReadbackValue along with the source name.
            int fetchBacklog = SessionInteroperability.QuerySamplesAvailableInFetchBacklog(
                driverOperations.ActiveSessionManager,
                sourceName);
            return driverOperations.FetchLcrReadbackValue(
                sourceName,
                out lcrMeasurement,
                fetchBacklog);
        }
        else if (measureWhen == NationalInstruments.ModularInstruments.ZalvaRen.DCPowerMeasurementWhen.OnMeasureTrigger)
        {
            // In measure-trigger mode a single driver call both fetches the value and sends the
            // trigger.
            return driverOperations.DebugControlFetchLcrReadbackValueAndSendTrigger(
                sourceName,
                out lcrMeasurement);
        }
        else
        {
            // Any MeasureWhen value other than OnDemand or OnMeasureTrigger falls through to a
            // direct measure.
            return driverOperations.MeasureLcrReadbackValue(sourceName, out lcrMeasurement);
        }
    }
}
