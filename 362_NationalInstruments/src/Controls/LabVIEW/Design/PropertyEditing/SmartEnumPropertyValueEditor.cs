using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.PropertyEditing.Design;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{

    /// <summary>
    /// Property Value Editor that displays a combo box
    /// </summary>
    [SupportedPropertyType(typeof(NumericPointerCoercionMode))]
    [SupportedPropertyType(typeof(NumericCoercionMode))]
    [SupportedPropertyType(typeof(SpeedometerScaleType))]
    [Export(typeof(PropertyValueEditor))]
    public partial class SmartEnumPropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SmartEnumPropertyValueEditor"/> class.
        /// Required in order to set up the correct template and resource binding for the combo box.
        /// </summary>
        public SmartEnumPropertyValueEditor()
        {
            // One combo-box editor serves three enum types, NumericPointerCoercionMode,
            // NumericCoercionMode and SpeedometerScaleType, all chosen through the attributes;
            // adding another enum type needs another attribute.
            InitializeComponent();
        }
    }
}
