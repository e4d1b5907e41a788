using NationalInstruments.Design;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Interaction logic for BinaryComponentEditControl.xaml
    /// </summary>
    public partial class BinaryComponentEditControl
    {
        /// <summary>
        /// Unique identifier of the binary component editor
        /// </summary>
        public const string UniqueId = "NI.ComponentEditor.BinaryComponentEditor";
        /// <summary>
        /// Initializes a new instance of the <see cref="BinaryComponentEditControl"/> class.
        /// </summary>
        public BinaryComponentEditControl()
        {
            // This editor has no code-behind state; all content comes from the XAML and the base
            // document edit control.
            InitializeComponent();
        }
    }
}
