namespace NationalInstruments.GuidedHelpFramework.Model
{
    /// <summary>
    /// Enum for what kind of data is on the clipboard.
    /// </summary>
    public enum ClipboardDataType
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Rich text format.
        /// </summary>
        Rtf = 1,

        /// <summary>
        /// Unicode text.
        /// </summary>
        UnicodeText = 2,

        /// <summary>
        /// Plain text.
        /// </summary>
        Text = 3,

        /// <summary>
        /// An image encoded as base64.
        /// </summary>
        Base64Image = 4
    }
}
