using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// An expander for the shell's panes.
    /// </summary>
    public class ShellExpander : Expander
    {
    }
}
