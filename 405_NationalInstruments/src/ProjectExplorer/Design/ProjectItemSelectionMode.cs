namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// Written new from its caller (the new-document palette items' drag, which hands a new document's item to
    /// <see cref="ProjectExplorerViewModelUtilities.InvokeRenameProjectItem"/>): why an item is selected in its explorer.
    /// </summary>
    public enum ProjectItemSelectionMode
    {
        /// <summary>The item is selected for the user to rename it.</summary>
        RenameProjectItem
    }
}
