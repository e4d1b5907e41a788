namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// Enum for the different types of data table cells.
    /// </summary>
    public enum DataTableCellType
    {
        /// <summary>
        /// N/A
        /// </summary>
        None,

        /// <summary>
        /// A text string that can be escaped with the pipe character.
        /// </summary>
        String,

        /// <summary>
        /// A top label cell.
        /// </summary>
        TopLabel,

        /// <summary>
        /// A side lablel cell.
        /// </summary>
        SideLabel
    }
}
