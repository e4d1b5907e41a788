/*
 * User control that only loads its XAML-defined content through InitializeComponent.
 */
using System.Windows.Controls;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    public partial class ProgrammingControl : UserControl
    {
        public ProgrammingControl()
        {
            InitializeComponent();
        }
    }
}
