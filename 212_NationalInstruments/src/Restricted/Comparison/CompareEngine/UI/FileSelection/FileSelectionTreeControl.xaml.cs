using System.Windows.Controls;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection
{
    /// <summary>
    /// Interaction logic for FileSelectionTreeControl.xaml
    /// </summary>
    public partial class FileSelectionTreeControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileSelectionTreeControl" /> class.
        /// </summary>
        public FileSelectionTreeControl()
        {
            // The control has no logic beyond its markup.
            this.InitializeComponent();
        }
    }
}
