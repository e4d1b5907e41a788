namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;
    using NationalInstruments.SourceModel.PropertyEditing;

    /// <summary>
    /// Property value editor for the <see cref="NationalInstruments.Controls.Int32Range"/> type.
    /// </summary>
    public partial class Int32RangePropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Int32RangePropertyValueEditor"/> class.
        /// </summary>
        public Int32RangePropertyValueEditor()
        {
            // Edits Int32Range values; it carries no Export or SupportedPropertyType attribute, so
            // it is not registered by type here.
            InitializeComponent();
        }
    }
}
