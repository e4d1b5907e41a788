namespace NationalInstruments.Core
{
    /// <summary>
    /// This defines whether the TextView text is displayed as it is, or if the output should be escaped for quotes, return line feeds.
    /// </summary>
    public enum SMTextDisplayMode
    {
        /// <summary>
        /// Normal display of the text within the visible area.
        /// </summary>
        Default,
        /// <summary>
        /// Escaped text. Quotes/double quotes are displayed, returns/line feeds are shown per platform.
        /// </summary>
        Escaped,
        // named by 133's string control converter (a password display); number not in the tree
        Password,
    };
}
