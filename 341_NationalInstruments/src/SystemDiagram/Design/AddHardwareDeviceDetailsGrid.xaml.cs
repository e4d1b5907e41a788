/*
 * Code-behind whose constructor only loads the control's XAML-defined content.
 */
namespace NationalInstruments.SystemDiagram.Design
{
    internal partial class AddHardwareDeviceDetailsGrid
    {
        public AddHardwareDeviceDetailsGrid()
        {
            InitializeComponent();
        }
    }
}
