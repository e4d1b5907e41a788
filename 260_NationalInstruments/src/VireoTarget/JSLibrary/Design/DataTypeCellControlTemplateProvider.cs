using System.Windows;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.VireoTarget.JSLibrary.Design
{
    /// <summary>
    /// Static resource cell template provider.
    /// </summary>
    public partial class DataTypeCellControlTemplateProvider : ResourceDictionary, ITableCellTemplateProvider, ISctCellTemplateProvider
    {
        /// <summary>
        /// The resource key for the data type cell template.
        /// </summary>
        public static readonly string DataTypeCellControlTemplateKey = "DataType";

        /// <summary>
        /// This default provider serves every header and every column except the data type column.
        /// </summary>
        private readonly ShellCellTemplateProvider _defaultCellTemplateProvider = new ShellCellTemplateProvider();

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTypeCellControlTemplateProvider"/> class.
        /// </summary>
        public DataTypeCellControlTemplateProvider()
        {
            // Loads the paired XAML, which defines the "DataType" template that is looked up by
            // key below.
            InitializeComponent();
        }

        /// <summary>
        /// Gets the <see cref="DataTemplate"/> used to render the header of a <see cref="IColumn"/>.
        /// </summary>
        /// <param name="column">The <see cref="IDataColumn"/> for which the header <see cref="DataTemplate"/> will be supplied.</param>
        /// <returns>The <see cref="DataTemplate"/> to be used for the row header.</returns>
        public DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            return _defaultCellTemplateProvider.GetHeaderTemplate(column);
        }

        /// <summary>
        /// Gets the <see cref="DataTemplate"/> used to render the <see cref="ITableCellView"/> for this <see cref="IColumn"/>.
        /// </summary>
        /// <param name="column">The <see cref="IDataColumn"/> for which the <see cref="ITableCellView"/>'s <see cref="DataTemplate"/> will be supplied.</param>
        /// <returns>The <see cref="DataTemplate"/> to be used for the <see cref="ITableCellView"/>.</returns>
        public DataTemplate GetCellTemplate(IDataColumn column)
        {
            // The column is matched by reference to the single shared data type column, not by
            // name. Every other column falls back to the shell default.
            return
                ReferenceEquals(JSLibraryDataSource.DataTypeColumnDescriptor.Column, column)
                ? (DataTemplate)this[DataTypeCellControlTemplateKey]
                : _defaultCellTemplateProvider.GetCellTemplate(column);
        }
    }
}
