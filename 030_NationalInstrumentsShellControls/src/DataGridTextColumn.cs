#pragma warning disable 1591

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// A Text colunm.
    /// </summary>
    public class DataGridTextColumn : System.Windows.Controls.DataGridTextColumn
    {
    }
}
