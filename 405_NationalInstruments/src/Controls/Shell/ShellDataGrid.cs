namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The data grid of the shell's editors (configuration tables, item lists with delete and reorder columns).
    /// </summary>
    public class ShellDataGrid : DataGrid
    {
    }
}
