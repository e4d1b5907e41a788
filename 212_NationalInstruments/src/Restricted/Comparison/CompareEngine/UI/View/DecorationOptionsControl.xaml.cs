using NationalInstruments.Controls.Shell;
using NationalInstruments.Restricted.Comparison.CompareEngine.Design;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View
{
    /// <summary>
    /// Interaction logic for DecorationOptionsControl.xaml
    /// </summary>
    public partial class DecorationOptionsControl : ShellDropDownButton
    {
        /// <summary>
        /// Initializes a new instance of the DecorationOptionsControl class.
        /// </summary>
        /// <param name="compareDocument">document.</param>
        public DecorationOptionsControl(CompareDocument compareDocument)
        {
            InitializeComponent();
            // The dropdown's XAML bindings resolve against the compare document that is passed in.
            DataContext = compareDocument;
        }
    }
}
