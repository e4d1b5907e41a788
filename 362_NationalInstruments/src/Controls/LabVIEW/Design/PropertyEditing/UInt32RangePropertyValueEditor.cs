namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;
    using NationalInstruments.SourceModel.PropertyEditing;

    /// <summary>
    /// Property value editor for the <see cref="NationalInstruments.Controls.UInt32Range"/> type.
    /// </summary>
    public partial class UInt32RangePropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt32RangePropertyValueEditor"/> class.
        /// </summary>
        public UInt32RangePropertyValueEditor()
        {
            // Edits UInt32Range values; it carries no Export or SupportedPropertyType attribute,
            // so it is not registered by type here.
            InitializeComponent();
        }
    }
}
