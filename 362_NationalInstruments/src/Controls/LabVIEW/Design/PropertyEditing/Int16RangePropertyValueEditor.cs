namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;
    using NationalInstruments.SourceModel.PropertyEditing;

    /// <summary>
    /// Property value editor for the <see cref="NationalInstruments.Controls.Int16Range"/> type.
    /// </summary>
    public partial class Int16RangePropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int16RangePropertyValueEditor"/> class.
        /// </summary>
        public Int16RangePropertyValueEditor()
        {
            // Edits Int16Range values; it carries no Export or SupportedPropertyType attribute, so
            // it is not registered by type here.
            InitializeComponent();
        }
    }
}
