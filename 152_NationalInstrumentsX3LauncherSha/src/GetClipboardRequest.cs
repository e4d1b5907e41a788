namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request to request the X3 Editor Clipboard contents in the client-server launch protocol.
    /// </summary>
    /// <remarks>
    /// Upon launch of an X3 editor, a client will always deliver a GetClipboardRequest 
    /// message to its server in order to invoke a request for the server's clipboard contents. 
    /// </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class GetClipboardRequest : LauncherRequest
    {
    }
}
