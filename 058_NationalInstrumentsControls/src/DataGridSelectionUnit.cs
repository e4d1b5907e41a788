namespace NationalInstruments.Controls
{
    /// <summary>
    /// What a selection of a <see cref="DataGrid"/> takes in.
    /// </summary>
    public enum DataGridSelectionUnit
    {
        /// <summary>Nothing can be selected.</summary>
        None,

        /// <summary>Single cells.</summary>
        Cell,

        /// <summary>Whole rows.</summary>
        FullRow,

        /// <summary>Whole columns.</summary>
        FullColumn
    }
}
