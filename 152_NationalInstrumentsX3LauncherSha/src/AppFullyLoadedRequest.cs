namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request to hide the splash screen in the client-server launch protocol.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class AppFullyLoadedRequest : LauncherRequest
    {
    }
}
