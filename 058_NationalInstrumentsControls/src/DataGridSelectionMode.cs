namespace NationalInstruments.Controls
{
    /// <summary>
    /// How many items of a <see cref="DataGrid"/> may be selected at once.
    /// </summary>
    public enum DataGridSelectionMode
    {
        /// <summary>One cell, row or column at a time.</summary>
        Single,

        /// <summary>Several, extended with the Shift and Ctrl keys.</summary>
        Extended
    }
}
