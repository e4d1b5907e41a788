namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    using System.Windows;
    using NationalInstruments.SourceModel.PropertyEditing;

    /// <summary>
    /// Property value editor for the <see cref="NationalInstruments.Controls.SingleRange"/> type.
    /// </summary>
    public partial class SingleRangePropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleRangePropertyValueEditor"/> class.
        /// </summary>
        public SingleRangePropertyValueEditor()
        {
            // Edits SingleRange values; it carries no Export or SupportedPropertyType attribute,
            // so it is not registered by type here.
            InitializeComponent();
        }
    }
}
