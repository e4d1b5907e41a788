/*
 * Supplies the cell templates for a distribution files table. The icon and destination columns get
 * templates stored under this dictionary's own keys, which are loaded from its XAML by
 * InitializeComponent. Every other column falls back to a read-only string template from a private
 * default provider, and that provider also supplies all header templates.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Restricted.ComponentEditor.Design;
using System.Windows;
using DefaultCellTemplateProvider = NationalInstruments.Controls.Tables.View.DefaultCellTemplateProvider;

namespace NationalInstruments.ComponentEditor.Design
{
    public partial class DistributionFilesTableCellTemplateProvider: ResourceDictionary, ITableCellTemplateProvider
    {
        public static readonly string DistributionFileIconTemplateKey = "DistributionFileIconTemplateKey";
        public static readonly string DistributionFileDestinationTemplateKey = "DistributionFileDestinationTemplateKey";

        /// <summary>
        /// There is one default provider per instance, reused for both fallback cells and headers.
        /// </summary>
        private DefaultCellTemplateProvider DefaultCellTemplateProvider { get; } = new DefaultCellTemplateProvider();

        public DistributionFilesTableCellTemplateProvider()
        {
            this.InitializeComponent();
        }

        public DataTemplate GetCellTemplate(IDataColumn column)
        {
            // Columns are matched by reference against the Column instances of the data source's
            // static descriptors.
            if (column == DistributionFilesTableDataSource.IconColumnDescriptor.Column)
            {
                return (DataTemplate)this[DistributionFileIconTemplateKey];
            }
            else if (column == DistributionFilesTableDataSource.DestinationDescriptor.Column)
            {
                return (DataTemplate)this[DistributionFileDestinationTemplateKey];
            }
            else
            {
                // Any column that is neither the icon nor the destination column lands here.
                return (DataTemplate)DefaultCellTemplateProvider[DefaultCellTemplateProvider.StringReadOnlyWithWhiteSelectionForegoundTemplateKey];
            }
        }

        public DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            return DefaultCellTemplateProvider.GetHeaderTemplate(column);
        }
    }
}
