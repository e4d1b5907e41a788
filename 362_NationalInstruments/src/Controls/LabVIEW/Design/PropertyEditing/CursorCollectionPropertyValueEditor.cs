using System.ComponentModel.Composition;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for CursorCollectionPropertyValueEditor.xaml
    /// </summary>
    [SupportedPropertyType(typeof(CursorCollection))]
    [Export(typeof(PropertyValueEditor))]
    public partial class CursorCollectionPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the CursorCollectionPropertyValueEditor class
        /// </summary>
        public CursorCollectionPropertyValueEditor()
        {
            // Exported through MEF as the value editor for CursorCollection properties; its layout
            // comes from the XAML.
            InitializeComponent();
        }
    }
}
