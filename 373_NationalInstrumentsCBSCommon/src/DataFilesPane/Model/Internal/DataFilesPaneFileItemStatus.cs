namespace NationalInstruments.CBSCommon.DataFilesPane.Model.Internal
{
    /// <summary>
    /// Enumeration of all possible states in which a file can be.
    /// </summary>
    public enum DataFilesPaneFileItemStatus
    {
        /// <summary>
        /// The file is not employed.
        /// </summary>
        Idle,

        /// <summary>
        /// The file is being recorded to.
        /// </summary>
        Recording,

        /// <summary>
        /// The file is being exported to.
        /// </summary>
        Exporting
    }
}
