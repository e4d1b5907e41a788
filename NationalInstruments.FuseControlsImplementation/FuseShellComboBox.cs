using System.Windows.Controls;

namespace NationalInstruments.FuseControls
{
    // Written new (declared in no part): the shell's combo box, the version choice of 341's firmware dialog.
    // The tree's XAML (341's dialogs) places it and sets only the members WPF's ComboBox holds, so it adds none.

    /// <summary>
    /// The shell's combo box.
    /// </summary>
    public class FuseShellComboBox : ComboBox
    {
    }
}
