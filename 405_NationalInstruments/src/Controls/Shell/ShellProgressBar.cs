using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A progress bar for the shell's panes and dialogs.
    /// </summary>
    public class ShellProgressBar : ProgressBar
    {
    }
}
