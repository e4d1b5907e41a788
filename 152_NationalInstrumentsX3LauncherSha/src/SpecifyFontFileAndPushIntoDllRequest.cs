namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a request to push a specified font file into a designated dll
    /// </summary>
    public class SpecifyFontFileAndPushIntoDllRequest : LauncherRequest
    {
        /// <summary>
        /// Gets or sets a string consisting of the path to the font file and its family name, seperated by a semicolon.
        /// </summary>
        /// <value>
        /// The font file and family name.
        /// </value>
        public string FontFilePathAndFamilyName { get; set; }
    }
}
