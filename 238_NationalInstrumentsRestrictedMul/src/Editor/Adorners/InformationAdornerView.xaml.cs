using System.Windows.Controls;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Interaction logic for InformationAdornerView.xaml.
    /// </summary>
    public partial class InformationAdornerView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InformationAdornerView"/> class.
        /// </summary>
        public InformationAdornerView()
        {
            // Loads the XAML that holds the PartAdornerItems ItemsControl.
            InitializeComponent();
        }
    }
}
