namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request for a client to open up a PDF in the default browser.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class OpenPdfRequest : LauncherRequest
    {
        /// <summary>
        /// The absolute path to the PDF to open.
        /// </summary>
        public string Path { get; set; }
    }
}
