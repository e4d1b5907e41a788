using System.Windows.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// A radio button for the shell's panes and dialogs, and the choice shown by a <see cref="ShellRadioGroup"/>.
    /// </summary>
    public class ShellRadioButton : RadioButton, ICommandSourceEx
    {
    }
}
