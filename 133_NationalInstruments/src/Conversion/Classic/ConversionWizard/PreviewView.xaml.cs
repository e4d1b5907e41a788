using System.Windows.Controls;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Interaction logic for PreviewView.xaml
    /// </summary>
    public partial class PreviewView : UserControl
    {
        /// <summary>
        /// Layout and bindings live in the XAML.
        /// </summary>
        public PreviewView()
        {
            InitializeComponent();
        }
    }
}
