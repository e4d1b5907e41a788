namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// An enum specifying whether a rendering pass should occur
    /// within the option of trimming to data rows.
    /// </summary>
    public enum TrimToDataMode
    {
        /// <summary>
        /// Do not trim.
        /// </summary>
        Neither = 0,

        /// <summary>
        /// Trim to the last row of data.
        /// </summary>
        Rows = 1,

        /// <summary>
        /// Trim to the last column of data.
        /// </summary>
        Columns = 2,

        /// <summary>
        /// Trim to the last row and last column of data.
        /// </summary>
        Both = 3
    }
}
