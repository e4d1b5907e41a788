namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// The appearance a column gives its cells when they are drawn (<see cref="DataGridTemplateColumn.DefaultCellAppearance"/>).
    /// </summary>
    public interface ICellRenderer
    {
    }
}
