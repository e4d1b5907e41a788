using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Interaction logic for InputView.xaml
    /// </summary>
    public partial class InputView : UserControl
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public InputView()
        {
            // Content is bound to the input view model's ActiveViewModel, so the shown stage
            // follows that property.
            InitializeComponent();
        }
    }
}
