namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a response about a font being pushed into a DLL
    /// </summary>
    public abstract class FontPushedIntoDllResponse : LauncherResponse
    {
        /// <summary>
        /// Gets or sets the path to the DLL the font was pushed into.
        /// </summary>
        /// <value>
        /// The dll path.
        /// </value>
        public string DllPath { get; set; }

        /// <summary>
        /// Gets or sets the (optional) fallback string that updated graphics should fall back to if the font push failed.
        /// </summary>
        /// <value>
        /// The fallback string.
        /// </value>
        public string FallbackString { get; set; }
    }
}
