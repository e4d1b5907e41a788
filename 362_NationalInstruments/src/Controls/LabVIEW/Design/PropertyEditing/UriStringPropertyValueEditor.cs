using System.ComponentModel.Composition;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.PropertyEditing;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for UriStringPropertyValueEditor.xaml
    /// </summary>
    public partial class UriStringPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the UriStringPropertyValueEditor class.
        /// </summary>
        public UriStringPropertyValueEditor()
        {
            // This editor has no Export or SupportedPropertyType attribute, so it is not picked up
            // by type and has to be referenced directly.
            InitializeComponent();
        }
    }
}
