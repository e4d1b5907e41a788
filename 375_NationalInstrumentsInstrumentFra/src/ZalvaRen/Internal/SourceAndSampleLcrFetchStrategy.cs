/*
 * Implements the source-and-sample LCR fetch strategy. Configure passes only the operating mode
 * from the fetch settings to DriverOperations. Read performs a standalone LCR fetch and never
 * marks the readback as obsolete.
 */
namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

internal sealed class SourceAndSampleLcrFetchStrategy : IFetchStrategy
{
    public void Configure(
        DriverOperations driverOperations,
        SourceIdentificationInformation sourceIdInfo,
        NationalInstruments.InstrumentFramework.Vps.FetchSettings fetchSettings)
    {
        // Only OperatingMode is taken from fetchSettings; its other members are not used here.
        driverOperations.ConfigureFetchForSourceAndSampleMode(
            sourceIdInfo,
            fetchSettings.OperatingMode);
    }

    public bool Read(
        DriverOperations driverOperations,
        string sourceName,
        out NationalInstruments.InstrumentFramework.Vps.IMeasurement lcrMeasurement,
        out bool isReadbackValueObsolete)
    {
        isReadbackValueObsolete = false;
        return driverOperations.StandaloneFetchLcrReadbackValue(
            sourceName,
            out lcrMeasurement);
    }
}
