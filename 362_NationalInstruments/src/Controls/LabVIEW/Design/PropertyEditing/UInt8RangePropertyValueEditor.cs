namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;
    using NationalInstruments.SourceModel.PropertyEditing;

    /// <summary>
    /// Property value editor for the <see cref="NationalInstruments.Controls.UInt8Range"/> type.
    /// </summary>
    public partial class UInt8RangePropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt8RangePropertyValueEditor"/> class.
        /// </summary>
        public UInt8RangePropertyValueEditor()
        {
            // Edits UInt8Range values; it carries no Export or SupportedPropertyType attribute, so
            // it is not registered by type here.
            InitializeComponent();
        }
    }
}
