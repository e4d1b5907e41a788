using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A content control for the shell's panes (the host of a command's visual in the configuration pane).
    /// </summary>
    public class ShellContentControl : ContentControl
    {
    }
}
