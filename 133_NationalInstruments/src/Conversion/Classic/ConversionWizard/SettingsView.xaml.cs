using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Conversion.Classic.ConversionWizard
{
    /// <summary>
    /// Interaction logic for SettingsView.xaml
    /// </summary>
    public partial class SettingsView : UserControl
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public SettingsView()
        {
            // The settings controls have no code here; anything they do comes from bindings or
            // elsewhere.
            InitializeComponent();
        }
    }
}
