using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Creates cell templates for each column in .NET Interface Document SCT.
    /// </summary>
    public partial class DotNetTypeSelectionCellControlTemplateProvider : ResourceDictionary, ISctCellTemplateProvider
    {
        /// <summary>
        /// Key to be used in document attribute SctCellContentTemplateKey to associate .NET Interface Document with
        /// a data template that would be loaded when that document is opened.
        /// </summary>
        public static readonly string DotNetTypeSelectionCellControlTemplateKey = "DotNetTypeSelectionToImport";
        // Used to forward all the cell templates to ShellSctCellTemplateProvider other than the ones that the provider
        // has to be used for that document.
        private readonly ShellSctCellTemplateProvider _defaultCellTemplateProvider = new ShellSctCellTemplateProvider();

        /// <summary>
        /// Constructor for this provider.
        /// </summary>
        public DotNetTypeSelectionCellControlTemplateProvider()
        {
            InitializeComponent();
        }

        /// <inheritdoc />
        public DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            return _defaultCellTemplateProvider.GetHeaderTemplate(column);
        }

        /// <inheritdoc />
        public DataTemplate GetCellTemplate(IDataColumn column)
        {
            // Reference comparison against the shared descriptor column, so an equal but different
            // column instance falls back to the default.
            if (ExternalLibraryDataSource.NameTreeColumnDescriptor.Column == column)
            {
                // The key must match the x:Key in the XAML resource dictionary, or the indexer
                // returns null and the cast yields a null template.
                return (DataTemplate)this[DotNetTypeSelectionCellControlTemplateKey];
            }
            return _defaultCellTemplateProvider.GetCellTemplate(column);
        }
    }
}
