using NationalInstruments.Controls.LabVIEW.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Interaction logic for ShowConversionOverview.xaml
    /// </summary>
    public partial class ShowConversionOverview 
    {
        /// <summary>
        /// Constructor for ShowConversionOveriew class.
        /// </summary>
        public ShowConversionOverview()
        {
            // Loads the XAML, so _rootLayout is only set after this call.
            InitializeComponent();
        }
    }
}
