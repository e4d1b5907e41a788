namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to an <see cref="X3StartPromptForStorageNameRequest"/> in the client-server launch protocol.
    /// </summary>
    /// <remarks>
    /// A client will always receive an X3StartPromptForStorageNameResponse message in response to a request
    /// to start a prompt for storage name from the core. Details of the launch fail (if any) are contained in the
    /// base ClientResponse type.
    /// </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class X3StartPromptForStorageNameResponse : LauncherResponse
    {
    }
}
