namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Enumerates the different multiple overwrite file selection.
    /// </summary>
    public enum OverwriteMultipleSelectionMode
    {
        /// <summary>
        /// Overwrites the file.
        /// </summary>
        Overwrite,

        /// <summary>
        /// Overwrites the file and back up old version.
        /// </summary>
        OverwriteAndBackup,

        /// <summary>
        /// Saves the file as the next available name.
        /// </summary>
        NextAvailable,
    }
}
