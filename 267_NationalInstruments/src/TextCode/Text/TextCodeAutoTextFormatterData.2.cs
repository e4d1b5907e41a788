namespace NationalInstruments.TextCode.Text
{
    /// <summary>
    /// A concrete implementation of <see cref="ITextCodeAutoTextFormatterData"/>
    /// </summary>
    public class TextCodeAutoTextFormatterData : ITextCodeAutoTextFormatterData
    {
        /// <summary>
        /// Gets or sets a value indicating the AutoConvertTabsToSpaces property
        /// </summary>
        public bool AutoConvertTabsToSpaces { get; set; }

        /// <summary>
        /// Gets or sets an integer value corresponding to the offset of the end of the formattable segment of text
        /// </summary>
        public int EndOffset { get; set; }

        /// <summary>
        /// Gets or sets the string contents of the entire TextCode document
        /// </summary>
        public string DocumentText { get; set; }

        /// <summary>
        /// Gets a string containing text that should not be formatted at the beginning of the current formattable segment
        /// </summary>
        public string HeaderText { get; set; }

        /// <summary>
        /// Gets a string containing text that should not be formatted at the end of the current formattable segment
        /// </summary>
        public string FooterText { get; set; }

        /// <summary>
        /// Gets or sets an integer value corresponding to the offset of the beginning of the formattable segment of text
        /// </summary>
        public int StartOffset { get; set; }

        /// <summary>
        /// Gets or sets an integer value corresponding to the width in characters of a single tab in current view
        /// </summary>
        public int TabSize { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="FormatterTriggerType"/> which triggered the formatting request
        /// </summary>
        public FormatterTriggerType TriggerType { get; set; }

        /// <summary>
        /// Gets or sets the char which triggered the typed Format request
        /// </summary>
        public char TriggerCharacter { get; set; }
    }
}
