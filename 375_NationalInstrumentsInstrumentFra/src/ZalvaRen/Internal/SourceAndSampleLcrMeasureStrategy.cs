/*
 * Implements the source-and-sample LCR strategy by measuring rather than fetching. Configure
 * ignores fetchSettings, and Read calls MeasureLcrReadbackValue directly. No readback is ever
 * flagged as obsolete.
 */
using NationalInstruments.InstrumentFramework.Vps;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal;

internal sealed class SourceAndSampleLcrMeasureStrategy : IFetchStrategy
{
    public void Configure(
        DriverOperations driverOperations,
        SourceIdentificationInformation sourceIdInfo,
        FetchSettings fetchSettings)
    {
        driverOperations.ConfigureMeasureForSourceAndSampleMode(sourceIdInfo);
    }

    public bool Read(
        DriverOperations driverOperations,
        string sourceName,
        out IMeasurement lcrMeasurement,
        out bool isReadbackValueObsolete)
    {
        isReadbackValueObsolete = false;
        return driverOperations.MeasureLcrReadbackValue(sourceName, out lcrMeasurement);
    }
}
