using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Cell Template Provider for dialog.
    /// </summary>
    public partial class SelectPackagesTableDataGridCellTemplateProvider : ITableCellTemplateProvider
    {
        /// <summary>
        /// Name of the grayed text property.
        /// </summary>
        public static readonly string GrayedTextPropertyName = "GrayedText";

        /// <summary>
        /// Default cell template.
        /// </summary>
        public static readonly string DefaultSelectPackagesTableStringCellTemplateKey = "DefaultSelectPackagesTableStringCellTemplate";

        /// <summary>
        /// Creates the provider and loads its cell templates.
        /// </summary>
        public SelectPackagesTableDataGridCellTemplateProvider()
        {
            // This loads the XAML dictionary that defines the string cell template this provider
            // looks up by key.
            InitializeComponent();
        }

        /// <summary>
        /// Used for every column that is not a string column and for all headers.
        /// </summary>
        private readonly DefaultCellTemplateProvider _defaultCellTemplateProvider = new DefaultCellTemplateProvider();

        /// <inheritdoc/>
        public DataTemplate GetCellTemplate(IDataColumn column)
        {
            // String columns get the trimmed, vertically centred template so that long text ends
            // in an ellipsis instead of wrapping.
            if (SelectPackagesTableDataSource.IsStringTypeColumn(column))
            {
                // The key has to match the x:Key in the XAML dictionary; if it does not, the
                // indexer fails or the cast gets null.
                return (DataTemplate)this[DefaultSelectPackagesTableStringCellTemplateKey];
            }

            return _defaultCellTemplateProvider.GetCellTemplate(column);
        }

        /// <inheritdoc/>
        public DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            return _defaultCellTemplateProvider.GetHeaderTemplate(column);
        }
    }
}
