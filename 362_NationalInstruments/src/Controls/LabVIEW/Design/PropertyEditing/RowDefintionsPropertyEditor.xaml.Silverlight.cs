using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.Controls.LabVIEW.Design.PropertyEditing
{
    /// <summary>
    /// Interaction logic for RowDefinitionsPropertyEditor.xaml
    /// </summary>
    public partial class RowDefinitionsPropertyEditor : ExtendedPropertyValueEditor
    {
        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <see cref="RowDefinitionsPropertyEditor"/> class.
        /// </summary>
        public RowDefinitionsPropertyEditor()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
