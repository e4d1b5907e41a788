namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to a <see cref="GetClipboardRequest"/> in the client-server launch protocol.
    /// </summary>
    /// <remarks>
    /// A client will always receive a GetClipboardResponse message in response to a request
    /// to get the clipboard. Details of the launch fail (if any) are contained in the
    /// GetClipboardResponse.Exception parameter.
    /// </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class GetClipboardResponse : LauncherResponse
    {
        /// <summary>
        /// Gets or sets the name of the type of data stored in the X3 Editor's current clipboard contents.
        /// </summary>
        /// <value>
        /// The type of the clipboard data.
        /// </value>
        public string ClipboardDataType { get; set; }

        /// <summary>
        /// Gets or sets the current X3 Editor's clipboard contents.
        /// </summary>
        /// <value>
        /// The clipboard contents.
        /// </value>
        public string ClipboardContents { get; set; }
    }
}
