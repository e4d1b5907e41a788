using System.Windows.Controls;

namespace NationalInstruments.FuseControls
{
    // Written new (declared in no part): the shell's radio button, the choices of 341's firmware dialog.
    // The tree's XAML (341's dialogs) places it and sets only the members WPF's RadioButton holds, so it adds none.

    /// <summary>
    /// The shell's radio button.
    /// </summary>
    public class FuseShellRadioButton : RadioButton
    {
    }
}
