namespace NationalInstruments.Restricted.Search.Plugins.IndexPlugin.Content
{
    /// <summary>
    /// Status of a file tracked by the index.
    /// </summary>
    public enum DirtyFileStatus
    {
        /// <summary>
        /// The file is loaded.
        /// </summary>
        Loaded = 0,

        /// <summary>
        /// The file was added or modified.
        /// </summary>
        AddedOrModified = 1,

        /// <summary>
        /// The file was removed.
        /// </summary>
        Removed = 2,
    }
}
