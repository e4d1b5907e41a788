/*
 * Code-behind for a WPF user control whose layout comes entirely from its XAML markup.
 */
using System.Windows.Controls;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Interaction logic for ConversionView.xaml
    /// </summary>
    public partial class ConversionView : UserControl
    {
        public ConversionView()
        {
            // Builds the elements declared in the XAML; without this call the control shows
            // nothing.
            InitializeComponent();
        }
    }
}
