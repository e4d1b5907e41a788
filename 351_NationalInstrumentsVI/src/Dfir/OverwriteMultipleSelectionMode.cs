namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Options when using the overwrite mode (using a single file). Data saved to a file is saved in write only (read write single)
    /// mode at the specified path. Dynamic data types do not add record headers.
    /// 
    /// Append is not supported for multi-file modes.
    /// </summary>
    public enum OverwriteMultipleSelectionMode
    {
        /// <summary>
        /// Overwrites the file if it exists, or rite only (read write single) a new file if it does not (corresponds to 0).
        /// </summary>
        Overwrite,

        /// <summary>
        /// Overwrites (backup) existing files. If disk full this option acts like overwrite option (corresponds to 80). 
        /// A file is always written and will truncate an existing file on first write.
        /// </summary>
        OverwriteAndBackup,

        /// <summary>
        /// Creates a new file with a unique name for each subsequent write operation (corresponds to 40). If disk full this option acts like overwrite option. 
        /// </summary>
        NextAvailable,
        // named by 133's converters; numbers not in the tree
        Error,
        Append,
    }
}
