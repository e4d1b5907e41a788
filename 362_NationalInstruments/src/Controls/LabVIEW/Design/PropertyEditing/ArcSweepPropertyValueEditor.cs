using System.ComponentModel.Composition;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for ArcSweepPropertyValueEditor.xaml
    /// </summary>
    [SupportedPropertyType(typeof(ArcSweep))]
    [Export(typeof(PropertyValueEditor))]
    public partial class ArcSweepPropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the ArcSweepPropertyValueEditor class.
        /// </summary>
        public ArcSweepPropertyValueEditor()
        {
            // Exported through MEF as the value editor for ArcSweep properties; its layout comes
            // from the XAML.
            InitializeComponent();
        }
    }
}
