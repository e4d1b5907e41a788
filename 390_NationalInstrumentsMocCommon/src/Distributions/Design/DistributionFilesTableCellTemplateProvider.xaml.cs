/*
 * Chooses WPF cell templates for the distribution files table. The icon and destination columns
 * get templates defined in this dictionary's own XAML, and the output column gets the default
 * provider's combo box preview template. Every other column, and every header, is delegated to a
 * DefaultCellTemplateProvider instance.
 */
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal partial class DistributionFilesTableCellTemplateProvider : ResourceDictionary, ISctCellTemplateProvider
    {
        /// <summary>
        /// DistributionFileIconTemplateKey
        /// </summary>
        public static readonly string DistributionFileIconTemplateKey = "DistributionFileIconTemplateKey";
        /// <summary>
        /// DistributionFileDestinationTemplateKey
        /// </summary>
        public static readonly string DistributionFileDestinationTemplateKey = "DistributionFileDestinationTemplateKey";

        /// <summary>
        /// Returns the default cell template provider.
        /// </summary>
        private DefaultCellTemplateProvider DefaultCellTemplateProvider { get; } = new DefaultCellTemplateProvider();

        public DistributionFilesTableCellTemplateProvider()
        {
            // Loads the XAML resources, so the two key strings above must match the x:Key values
            // there for the lookups in GetCellTemplate to find them.
            InitializeComponent();
        }
        
        public DataTemplate GetCellTemplate(IDataColumn column)
        {
            // Columns are matched by reference against the descriptor columns of
            // DistributionFilesTableDataSource, checked in the order icon, destination, output.
            if (column == DistributionFilesTableDataSource.IconColumnDescriptor.Column)
            {
                return (DataTemplate)this[DistributionFileIconTemplateKey];
            }

            if (column == DistributionFilesTableDataSource.DestinationDescriptor.Column)
            {
                return (DataTemplate)this[DistributionFileDestinationTemplateKey];
            }

            // We don't have a custom data template for this column, get it from the default cell template provider.
            if (column == DistributionFilesTableDataSource.OutputColumnDescriptor.Column)
            {
                // Reads the template straight from the default provider's resources by key instead
                // of calling its GetCellTemplate.
                return (DataTemplate)DefaultCellTemplateProvider[DefaultCellTemplateProvider.ComboBoxPreviewTemplateKey];
            }

            return DefaultCellTemplateProvider.GetCellTemplate(column);
        }

        public DataTemplate GetHeaderTemplate(IDataColumn column)
        {
            return DefaultCellTemplateProvider.GetHeaderTemplate(column);
        }
    }
}
