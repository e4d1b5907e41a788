using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.PropertyEditing.Design;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for TextAlignmentPropertyValueEditor.SL.xaml
    /// </summary>
    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(TextAlignment))]
    public partial class TextAlignmentPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the TextAlignmentPropertyValueEditor class.
        /// </summary>
        public TextAlignmentPropertyValueEditor()
        {
            // Exported through MEF as the value editor for TextAlignment properties; its layout
            // comes from the Silverlight XAML.
            InitializeComponent();
        }
    }
}
