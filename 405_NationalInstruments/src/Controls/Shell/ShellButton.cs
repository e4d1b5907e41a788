using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A button for the shell's panes and dialogs. Its Command, CommandParameter and CommandTarget are the button's own,
    /// so the shell's commands attach to and execute through it as through any <see cref="ICommandSourceEx"/>.
    /// </summary>
    public class ShellButton : Button, ICommandSourceEx
    {
    }
}
