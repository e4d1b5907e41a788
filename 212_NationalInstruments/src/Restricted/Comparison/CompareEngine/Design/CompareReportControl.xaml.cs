using NationalInstruments.Comparison.ViewModel;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design
{
    /// <summary>
    /// Interaction logic for CompareReportControl.xaml
    /// </summary>
    public partial class CompareReportControl : UserControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CompareReportControl()
        {
            // Loads the XAML, which declares an empty control with no content.
            InitializeComponent();
        }
    }
}
