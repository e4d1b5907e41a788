namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request to convert an mp3 file into a wav file in the client-server launch protocol.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class MP3ToWavRequest : LauncherRequest
    {
        /// <summary>
        /// Gets or sets the path of the mp3 file to convert.
        /// </summary>
        /// <value>
        /// The mp3 file path.
        /// </value>
        public string MP3FilePath { get; set; }
    }
}
