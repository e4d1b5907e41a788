using System;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response specifying whether or not an MP3ToWavRequest was sucessful in the client-server launch protocol.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class MP3ToWavResponse : LauncherResponse
    {
        /// <summary>
        /// Gets or sets the temp file path of the wav file that was created from the mp3 file.
        /// </summary>
        /// <value>
        /// The temp file path of the wav file that was created.
        /// </value>
        public String TempFilePath { get; set; }
    }
}
