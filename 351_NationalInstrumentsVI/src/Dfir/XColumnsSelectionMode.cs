namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// What to return for X columns.
    /// </summary>
    public enum XColumnsSelectionMode
    {
        /// <summary>
        /// Return only the Y portion of the XY table.
        /// </summary>
        None,

        /// <summary>
        /// Return only the X values defined in a table with a single X column.
        /// </summary>
        One,

        /// <summary>
        /// The X portion of a table with one X column per Y column.
        /// </summary>
        Multiple
    }
}
