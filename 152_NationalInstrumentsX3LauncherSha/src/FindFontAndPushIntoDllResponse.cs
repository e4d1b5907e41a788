namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response to a FindFontAndPushIntoDllRequest
    /// </summary>
    public class FindFontAndPushIntoDllResponse : FontPushedIntoDllResponse
    {
        /// <summary>
        /// Gets or sets the version of the SVG font found on the machine and pushed into the dll.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        public string Version { get; set; }
    }
}
