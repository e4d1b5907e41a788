namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;

    using NationalInstruments.SourceModel.PropertyEditing;

    /// <summary>
    /// Property value editor for the <see cref="NationalInstruments.Controls.DoubleRange"/> type.
    /// </summary>
    public partial class DoubleRangePropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DoubleRangePropertyValueEditor"/> class.
        /// </summary>
        public DoubleRangePropertyValueEditor()
        {
            // Edits DoubleRange values; it carries no Export or SupportedPropertyType attribute,
            // so it is not registered by type in this file.
            InitializeComponent();
        }
    }
}
