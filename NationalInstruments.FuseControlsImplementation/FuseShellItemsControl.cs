using System.Windows.Controls;

namespace NationalInstruments.FuseControls
{
    // Written new (declared in no part): the shell's items control, the base of 338's matrix cards view.
    // The tree's XAML and code (338's MatrixCardsInfoControl) use only the members WPF's ItemsControl holds, so it adds none.

    /// <summary>
    /// The shell's items control.
    /// </summary>
    public class FuseShellItemsControl : ItemsControl
    {
    }
}
