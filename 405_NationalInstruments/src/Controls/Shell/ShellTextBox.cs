using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A text box for the shell's panes and dialogs.
    /// </summary>
    public partial class ShellTextBox : TextBox
    {
    }
}
