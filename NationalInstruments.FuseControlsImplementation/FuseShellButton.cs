using System.Windows.Controls;

namespace NationalInstruments.FuseControls
{
    // Written new (declared in no part): the shell's push button, the button of 341's and 338's dialogs.
    // The tree's XAML (341's dialogs) places it and sets only the members WPF's Button holds, so it adds none.

    /// <summary>
    /// The shell's push button.
    /// </summary>
    public class FuseShellButton : Button
    {
    }
}
