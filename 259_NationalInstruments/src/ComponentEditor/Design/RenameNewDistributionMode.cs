namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Where a new distribution is renamed.
    /// </summary>
    public enum RenameNewDistributionMode
    {
        /// <summary>
        /// Rename in the files pane.
        /// </summary>
        RenameInFilesPane = 0,
        /// <summary>
        /// Rename in the document tab.
        /// </summary>
        RenameInDocumentTab = 1
    }
}
