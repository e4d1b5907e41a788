namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// A default implementation of <see cref="ITextCodeAutoTextFormatterData"/>.
    /// </summary>
    public class TextCodeAutoTextFormatterData : ITextCodeAutoTextFormatterData
    {
        /// <summary>
        /// Indicates if the formatter should convert tabs to spaces.
        /// </summary>
        public bool AutoConvertTabsToSpaces
        { get; set; }

        /// <summary>
        /// Ending offset of the area to be formatted.
        /// </summary>
        public int EndOffset
        { get; set; }

        /// <summary>
        /// Entire text of the document.
        /// </summary>
        public string DocumentText
        { get; set; }

        /// <summary>
        /// The header documentation text if it exists.
        /// </summary>
        public string HeaderText
        { get; set; }

        /// <summary>
        /// Footer documentation text if it exists.
        /// </summary>
        public string FooterText
        { get; set; }

        /// <summary>
        /// Starting offset for auto formatting.
        /// </summary>
        public int StartOffset
        { get; set; }

        /// <summary>
        /// Tab size being used to format the document.
        /// </summary>
        public int TabSize
        { get; set; }

        /// <summary>
        /// What triggered this auto format.
        /// </summary>
        public FormatterTriggerType TriggerType
        { get; set; }

        /// <summary>
        /// If the format was triggered by typing.
        /// </summary>
        public char TriggerCharacter
        { get; set; }
    }
}
