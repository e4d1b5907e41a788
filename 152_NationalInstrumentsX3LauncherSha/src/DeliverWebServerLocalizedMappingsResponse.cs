namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to a <see cref="DeliverWebServerLocalizedMappingsRequest"/> in the client-server launch protocol.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class DeliverWebServerLocalizedMappingsResponse : LauncherResponse
    {
    }
}
