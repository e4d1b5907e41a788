using System.Windows.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A toggle button for the shell's panes; a command source like <see cref="ShellButton"/>.
    /// </summary>
    public class ShellToggleButton : ToggleButton, ICommandSourceEx
    {
    }
}
