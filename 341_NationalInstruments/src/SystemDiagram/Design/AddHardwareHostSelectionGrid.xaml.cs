/*
 * Code-behind for another shell-library DataGrid subclass; its constructor does nothing beyond
 * loading its XAML content.
 */
namespace NationalInstruments.SystemDiagram.Design
{
    using NationalInstruments.Controls.Shell;

    internal partial class AddHardwareHostSelectionGrid : DataGrid
    {
        public AddHardwareHostSelectionGrid()
        {
            InitializeComponent();
        }
    }
}
