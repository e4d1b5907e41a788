namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to an app fully loaded request, signalling the launcher client to hide the splash screen
    /// and finish the initial loading.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class AppFullyLoadedResponse : LauncherResponse
    {
    }
}
