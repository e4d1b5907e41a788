namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// The visual state of a <see cref="DataGridCell"/>: it shows its summary template, its editing template, or is between
    /// the two while the new template is applied.
    /// </summary>
    public enum DataGridCellState
    {
        /// <summary>The summary template is shown.</summary>
        Summary,

        /// <summary>The editing template is applied and the editor is not yet shown.</summary>
        ChangingToEdit,

        /// <summary>The editing template is shown.</summary>
        Editing,

        /// <summary>The summary template is applied and the editor is being removed.</summary>
        ChangingToSummary
    }
}
