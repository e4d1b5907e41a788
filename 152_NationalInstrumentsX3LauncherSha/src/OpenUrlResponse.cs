namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to a launcher OpenUrlRequest..
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class OpenUrlResponse : LauncherResponse
    {
    }
}
