namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;
    using NationalInstruments.SourceModel.PropertyEditing;

    /// <summary>
    /// Property value editor for the <see cref="NationalInstruments.Controls.UInt64Range"/> type.
    /// </summary>
    public partial class UInt64RangePropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UInt64RangePropertyValueEditor"/> class.
        /// </summary>
        public UInt64RangePropertyValueEditor()
        {
            // Edits UInt64Range values; it carries no Export or SupportedPropertyType attribute,
            // so it is not registered by type here.
            InitializeComponent();
        }
    }
}
