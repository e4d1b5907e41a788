using System.ComponentModel.Composition;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.PropertyEditing;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.Controls.Data;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for ColorDataScalePropertyValueEditor.xaml
    /// </summary>
    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(ColorDataScale))]
    public partial class ColorDataScalePropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorDataScalePropertyValueEditor" /> class.
        /// </summary>
        public ColorDataScalePropertyValueEditor()
        {
            // MEF exports this as a PropertyValueEditor, chosen for properties of type
            // ColorDataScale. The editing UI is defined entirely in the XAML.
            InitializeComponent();
        }
    }
}
