namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the id of the document's configuration pane, the tool window that 205's test
    // panel (and 259's and 361's editors) show for their document.

    /// <summary>The tool window of a document's configuration.</summary>
    public static class DocumentConfigurationPaneWindowType
    {
        /// <summary>The id of the tool window.</summary>
        public const string WindowId = "NI.DocumentConfigurationPane";
    }

    /// <summary>The tool window of the selection's configuration, beside the document's (259's distribution editor shows
    /// one or the other).</summary>
    public static class SelectionConfigurationPaneWindowType
    {
        /// <summary>The id of the tool window.</summary>
        public const string WindowId = "NI.SelectionConfigurationPane";
    }
}
