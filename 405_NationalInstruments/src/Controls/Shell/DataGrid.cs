namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A data grid for the shell's panes and dialogs.
    /// </summary>
    public partial class DataGrid : System.Windows.Controls.DataGrid
    {
    }
}
