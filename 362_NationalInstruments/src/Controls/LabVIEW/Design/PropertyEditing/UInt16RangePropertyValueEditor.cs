namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;
    using NationalInstruments.SourceModel.PropertyEditing;

    /// <summary>
    /// Property value editor for the <see cref="NationalInstruments.Controls.UInt16Range"/> type.
    /// </summary>
    public partial class UInt16RangePropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt16RangePropertyValueEditor"/> class.
        /// </summary>
        public UInt16RangePropertyValueEditor()
        {
            // Edits UInt16Range values; it carries no Export or SupportedPropertyType attribute,
            // so it is not registered by type here.
            InitializeComponent();
        }
    }
}
