using System.Windows.Controls;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A headered content control for the shell's panes.
    /// </summary>
    public class ShellHeaderedContentControl : HeaderedContentControl
    {
    }
}
