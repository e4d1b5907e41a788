using System.ComponentModel.Composition;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for SkewPropertyValueEditor.xaml
    /// </summary>
    public partial class SkewPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SkewPropertyValueEditor"/> class.
        /// </summary>
        public SkewPropertyValueEditor()
        {
            // This class has no Export or SupportedPropertyType attribute, so MEF attribute
            // composition does not discover it.
            InitializeComponent();
        }
    }
}
