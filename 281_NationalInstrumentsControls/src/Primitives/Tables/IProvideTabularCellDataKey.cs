namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// Represents the data context of a cell that can tell, by a key, whether two cells show the same data.
    /// </summary>
    public interface IProvideTabularCellDataKey
    {
        /// <summary>Gets a key that is equal for data contexts that show the same.</summary>
        TabularCellDataKey Key { get; }
    }
}
