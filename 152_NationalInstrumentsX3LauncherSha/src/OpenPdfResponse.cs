namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to an OpenPdfRequest.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class OpenPdfResponse : LauncherResponse
    {
    }
}
