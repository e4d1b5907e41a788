using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A check box for the shell's panes and dialogs; a command source like <see cref="ShellButton"/>.
    /// </summary>
    public class ShellCheckBox : CheckBox, ICommandSourceEx
    {
    }
}
