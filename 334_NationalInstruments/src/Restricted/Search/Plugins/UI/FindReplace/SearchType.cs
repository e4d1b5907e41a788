namespace NationalInstruments.Restricted.Search.Plugins.UI.FindReplace
{
    /// <summary>
    /// Enumeration that describes the different types of text search that can be performed on a document.
    /// </summary>
    public enum SearchType
    {
        /// <summary>
        /// Normal text search can be performed on any type of document.
        /// </summary>
        Text,

        /// <summary>
        /// Reference search can be performed on documents that show force and probe values.
        /// </summary>
        Reference,

        /// <summary>
        /// The text of the search box searched as plain text (the find in project pane's name of a text search).
        /// </summary>
        PlainText = Text,

        /// <summary>
        /// The text of the search box searched for (the find panes' name of a text search).
        /// </summary>
        Symbol = Text
    }
}
