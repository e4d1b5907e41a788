/*
 * Code-behind for a shell-library DataGrid subclass whose constructor only loads its XAML
 * definition.
 */
namespace NationalInstruments.SystemDiagram.Design
{
    using NationalInstruments.Controls.Shell;

    internal partial class AddHardwareDialogDataGrid : DataGrid
    {
        public AddHardwareDialogDataGrid()
        {
            InitializeComponent();
        }
    }
}
