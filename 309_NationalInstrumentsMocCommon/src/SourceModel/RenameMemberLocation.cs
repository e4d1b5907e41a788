namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Where a newly created member is renamed.
    /// </summary>
    public enum RenameMemberLocation
    {
        /// <summary>
        /// DoNotRename skips the rename prompt after creation.
        /// </summary>
        RenameInFilesPane = 0,
        RenameInDocumentTab = 1,
        DoNotRename = 2,
    }
}
