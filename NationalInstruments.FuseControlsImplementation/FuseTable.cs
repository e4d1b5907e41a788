using System.Windows.Controls;

namespace NationalInstruments.FuseControls
{
    // Written new (declared in no part): the shell's table, the hardware details tables of 341's add-hardware grid.
    // The tree's XAML (341's dialogs) places it and sets only the members WPF's DataGrid holds, so it adds none.

    /// <summary>
    /// The shell's table of rows.
    /// </summary>
    public class FuseTable : DataGrid
    {
    }
}
