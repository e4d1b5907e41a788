namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;
    using NationalInstruments.SourceModel.PropertyEditing;

    /// <summary>
    /// Property value editor for the <see cref="NationalInstruments.Controls.Int8Range"/> type.
    /// </summary>
    public partial class Int8RangePropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int8RangePropertyValueEditor"/> class.
        /// </summary>
        public Int8RangePropertyValueEditor()
        {
            // Edits Int8Range values; it carries no Export or SupportedPropertyType attribute, so
            // it is not registered by type here.
            InitializeComponent();
        }
    }
}
