using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for ColumnDefinitionsPropertyEditor.xaml
    /// </summary>
    public partial class ColumnDefinitionsPropertyEditor : ExtendedPropertyValueEditor
    {
        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ColumnDefinitionsPropertyEditor"/> class.
        /// </summary>
        public ColumnDefinitionsPropertyEditor()
        {
            // All behavior comes from the XAML and the ExtendedPropertyValueEditor base. This only
            // loads the markup.
            this.InitializeComponent();
        }
        #endregion
    }
}
