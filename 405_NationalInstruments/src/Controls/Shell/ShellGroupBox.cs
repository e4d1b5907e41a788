using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A group box for the shell's panes and dialogs.
    /// </summary>
    public class ShellGroupBox : GroupBox
    {
    }
}
