namespace NationalInstruments.X3.LauncherService
{
    
    /// <summary>
    /// FontAttributes
    /// </summary>
    public class FontAttributes
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public FontAttributes()
        {
            UnicodeSkipCount = 1;
        }

        /// <summary>
        /// Create Copy.
        /// </summary>
        public FontAttributes CreateCopy()
        {
            // Every field is copied, so changes made in a nested group never affect the parent's
            // attributes.
            return new FontAttributes
            {
                FontFamily = FontFamily,
                FontForeground = FontForeground,
                FontSize = FontSize,
                Bolded = Bolded,
                Italicized = Italicized,
                Underlined = Underlined,
                UnicodeSkipCount = UnicodeSkipCount
            };
        }

        /// <summary>
        /// Get/set font family.
        /// </summary>
        public string FontFamily { get; set; }

        /// <summary>
        /// Get/set font foreground.
        /// </summary>
        public string FontForeground { get; set; }

        /// <summary>
        /// Get/set font size.
        /// </summary>
        public string FontSize { get; set; }

        /// <summary>
        /// Get/set bolded.
        /// </summary>
        public bool Bolded { get; set; }

        /// <summary>
        /// Get/set italicized.
        /// </summary>
        public bool Italicized { get; set; }

        /// <summary>
        /// Get/set underline.
        /// </summary>
        public bool Underlined { get; set; }

        /// <summary>
        /// Get/set unicode skip count.
        /// </summary>
        public int UnicodeSkipCount { get; set; }
    }
}
