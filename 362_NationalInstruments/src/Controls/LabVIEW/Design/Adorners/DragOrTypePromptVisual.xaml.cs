using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Interaction logic for DragOrTypePromptVisual.xaml
    /// </summary>
    public partial class DragOrTypePromptVisual : Grid
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DragOrTypePromptVisual"/> class.
        /// </summary>
        public DragOrTypePromptVisual()
        {
            // Builds the visual tree declared in the matching XAML; the type adds no behaviour of
            // its own.
            InitializeComponent();
        }
    }
}
