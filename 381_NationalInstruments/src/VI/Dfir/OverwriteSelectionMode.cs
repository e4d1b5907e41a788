using NationalInstruments.VI.Restricted;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Enumerates the different file overwrite selection.
    /// </summary>
    public enum OverwriteSelectionMode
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
        /// Appends the new file to old file.
        /// </summary>
        Append,

        /// <summary>
        /// Saves the file as the next available name.
        /// </summary>
        NextAvailable,
    }
}
