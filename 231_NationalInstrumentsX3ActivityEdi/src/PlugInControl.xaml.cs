/*
 * Plain user control whose content is defined in its XAML.
 */
using System.Windows.Controls;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    public partial class PlugInControl : UserControl
    {
        public PlugInControl()
        {
            InitializeComponent();
        }
    }
}
