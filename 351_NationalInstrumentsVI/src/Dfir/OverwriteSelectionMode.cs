namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Options when using the (single, without chunking) overwrite, append and non-incremental multi-file modes. Data saved to
    /// a file is saved in write only (read write single) mode at the specified path. Dynamic data types do not add record headers.
    /// </summary>
    public enum OverwriteSelectionMode
    {
        /// <summary>
        /// Overwrites the file if it exists, or writes a new file if it does not (corresponds to 0).
        /// </summary>
        Overwrite,

        /// <summary>
        /// Overwrites (backs up) existing file. If disk is full overwrites file silently (corresponds to 80).
        /// </summary>
        OverwriteAndBackup,

        /// <summary>
        /// Appends at the end of the file (corresponds to 4).
        /// </summary>
        Append,

        /// <summary>
        /// Creates a new file with a unique name for subsequent write operations if the  file at specified path already exists (corresponds to 40).
        /// </summary>
        NextAvailable,
        // named by 133's converters; numbers not in the tree
        Error,
        RenameAddSuffix,
    }
}
