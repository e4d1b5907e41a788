namespace NationalInstruments.X3.LauncherShared
{
    /// <summary>
    /// Represents a Request to find a font and push it into a designated dll
    /// </summary>
    public class FindFontAndPushIntoDllRequest : LauncherRequest
    {
        /// <summary>
        /// Gets or sets the postscript name of the font.
        /// </summary>
        /// <value>
        /// The postscript name of the font.
        /// </value>
        public string PostscriptName { get; set; }

        /// <summary>
        /// Gets or sets the family name of the font.
        /// </summary>
        /// <value>
        /// The family name of the font.
        /// </value>
        public string FamilyName { get; set; }
    }
}
