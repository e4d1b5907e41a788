namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// A cell loader that carries the appearance its column gives the cell.
    /// </summary>
    public interface IProvideCellRenderer
    {
        /// <summary>Gets the appearance of the cell, or null for the template's own.</summary>
        ICellRenderer CellRenderer { get; }
    }
}
