namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;
    using NationalInstruments.SourceModel.PropertyEditing;

    /// <summary>
    /// Property value editor for the <see cref="NationalInstruments.Controls.Int64Range"/> type.
    /// </summary>
    public partial class Int64RangePropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int64RangePropertyValueEditor"/> class.
        /// </summary>
        public Int64RangePropertyValueEditor()
        {
            // Edits Int64Range values; it carries no Export or SupportedPropertyType attribute, so
            // it is not registered by type here.
            InitializeComponent();
        }
    }
}
