using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Interaction logic for the Execution section of the VI properties dialog.
    /// </summary>
    public partial class ExecutionVIPropertiesSection : Grid
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ExecutionVIPropertiesSection()
        {
            // Builds the element tree from the XAML; ExecutionVIPropertiesSectionViewModel sets
            // the DataContext after this returns.
            InitializeComponent();
        }
    }
}
