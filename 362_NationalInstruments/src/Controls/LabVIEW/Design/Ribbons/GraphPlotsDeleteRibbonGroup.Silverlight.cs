using System.Windows;
using System.Windows.Controls;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Interaction logic for GraphPlotsDeleteRibbonGroup.xaml
    /// </summary>
    public partial class GraphPlotsDeleteRibbonGroup : RibbonGroup
    {
      /// <summary>
        /// Initializes a new instance of the GraphPlotsDeleteRibbonGroup class.
        /// </summary>
        public GraphPlotsDeleteRibbonGroup()
        {
            // The XAML for this group defines only an empty layout grid.
            InitializeComponent();
        }    
    }
}
