/*
 * Code-behind for a user control whose content is defined in its XAML markup.
 */
using System.Windows.Controls;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Interaction logic for ShowConversionOverview.xaml
    /// </summary>
    public partial class ShowConversionOverview : UserControl
    {
        public ShowConversionOverview()
        {
            // Loads the XAML-defined content, which must happen before that content is used.
            InitializeComponent();
        }
    }
}
