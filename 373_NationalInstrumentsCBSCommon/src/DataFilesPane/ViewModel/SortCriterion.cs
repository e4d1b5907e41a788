namespace NationalInstruments.CBSCommon.DataFilesPane.ViewModel
{
    /// <summary>
    /// Enumerated list of possible supported sorting criterion that could be used in data files pane.
    /// </summary>
    public enum SortCriterion
    {
        /// <summary>
        /// Sorting by Name.
        /// </summary>
        ByName,

        /// <summary>
        /// Sorting by date (modification/creation time).
        /// </summary>
        ByDate,

        /// <summary>
        /// Sorting by file extension.
        /// </summary>
        ByExtension
    }
}
