/*
 * Code-behind for a WPF user control whose visuals come entirely from its paired XAML markup.
 */
using System.Windows.Controls;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Interaction logic for StatusIndicatorValuesControl.xaml
    /// </summary>
    public partial class StatusIndicatorValuesControl : UserControl
    {
        public StatusIndicatorValuesControl()
        {
            InitializeComponent();
        }
    }
}
