namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Options for where a newly created distribution is renamed.
    /// </summary>
    public enum RenameNewDistributionMode
    {
        /// <summary>
        /// The distribution is renamed in the files pane.
        /// </summary>
        RenameInFilesPane = 0,

        /// <summary>
        /// The distribution is renamed in the document tab.
        /// </summary>
        RenameInDocumentTab = 1
    }
}
