using System.Windows.Controls;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Interaction logic for ParameterPortDisplayValueView.xaml
    /// </summary>
    public partial class ParameterPortDisplayValueView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ParameterPortDisplayValueView" /> class.
        /// </summary>
        public ParameterPortDisplayValueView()
        {
            // The view has no data of its own; its DataContext is set by the component view model
            // that creates it.
            InitializeComponent();
        }
    }
}
