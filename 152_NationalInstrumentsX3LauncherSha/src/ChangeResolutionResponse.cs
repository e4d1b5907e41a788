namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to a <see cref="ChangeResolutionRequest"/>.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class ChangeResolutionResponse : LauncherResponse
    {
    }
}
