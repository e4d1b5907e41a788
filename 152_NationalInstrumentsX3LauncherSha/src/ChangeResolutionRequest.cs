using System;

namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request to attempt to resize the screen resolution to the specified width and height in the client-server launch protocol.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class ChangeResolutionRequest : LauncherRequest
    {
        /// <summary>
        /// Gets or sets the requested X property of the Silverlight screen in the launcher client.
        /// </summary>
        /// <value>
        /// The requested X value.
        /// </value>
        public Double Width { get; set; }

        /// <summary>
        /// Gets or sets the requested Y property of the Silverlight screen in the launcher client.
        /// </summary>
        /// <value>
        /// The requested Y value.
        /// </value>
        public Double Height { get; set; }
    }
}
