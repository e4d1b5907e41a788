using System.ComponentModel;

namespace NationalInstruments.GuidedHelpFramework.Model.SimpleData
{
    /// <summary>
    /// Represents a cell in a table to be rendered by SheetTemplate.
    /// </summary>
    public class PlainDataTableCell : INotifyPropertyChanged
    {
        /// <summary>
        /// Name of property for DataTableCellType property.
        /// </summary>
        public const string DataTableCellTypePropertyName = "DataTableCellType";

        /// <summary>
        /// Name of property for Text property.
        /// </summary>
        public const string TextPropertyName = "Text";

        private DataTableCellType _dataTableCellType;
        private string _text;

        /// <summary>
        /// Event for when one of the properties of this data type changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Constructor for PlainDataTableCell.
        /// </summary>
        public PlainDataTableCell() { }

        /// <summary>
        /// Constructor for PlainDataTableCell.
        /// </summary>
        /// <param name="dataTableCellType">DataTableCellType of this PlainDataTableCell.</param>
        public PlainDataTableCell(DataTableCellType dataTableCellType)
        {
            // This goes through the setter, so any type other than the field's default also gets
            // its placeholder text.
            DataTableCellType = dataTableCellType;
        }

        /// <summary>
        /// Gets and sets the type of this cell (this is used to dictate what is rendered by SheetTemplate).
        /// </summary>
        public DataTableCellType DataTableCellType
        {
            get { return _dataTableCellType; }
            set
            {
                if (_dataTableCellType == value) { return; }
                _dataTableCellType = value;
                // Every type change overwrites Text with a placeholder, so real text must be
                // assigned after the type. The Text notification is raised before the type
                // notification.
                SetupText(_dataTableCellType);
                RaisePropertyChanged(DataTableCellTypePropertyName);
            }
        }

        private void SetupText(DataTableCellType dataTableCellType)
        {
            // Label types get "Label", while None and String get "Text", the value of
            // TextPropertyName. Any other type leaves Text as it was.
            switch (dataTableCellType)
            {
                case DataTableCellType.TopLabel:
                case DataTableCellType.SideLabel:
                    Text = "Label";
                    break;
                case DataTableCellType.None:
                case DataTableCellType.String:
                    Text = TextPropertyName;
                    break;
            }
        }

        /// <summary>
        /// Gets and sets the text of this cell.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                // Ordinal string comparison, so assigning the same text raises nothing.
                if (_text == value) { return; }
                _text = value;
                RaisePropertyChanged(TextPropertyName);
            }
        }

        /// <summary>
        /// Executes the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of property that changed.</param>
        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
