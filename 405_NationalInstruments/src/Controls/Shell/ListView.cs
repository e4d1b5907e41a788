namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A list view for the shell's panes and dialogs.
    /// </summary>
    public class ListView : System.Windows.Controls.ListView
    {
    }
}
