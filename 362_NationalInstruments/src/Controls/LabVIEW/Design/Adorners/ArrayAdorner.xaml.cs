using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Contains the view for the adorner for an array.
    /// </summary>
    public partial class ArrayAdorner : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayAdorner"/> class.
        /// </summary>
        public ArrayAdorner()
        {
            // Loads the add and remove dimension buttons; the data context is supplied by
            // ArrayAdornerHelper.
            InitializeComponent();
        }
    }
}
