using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using SortDescription = NationalInstruments.Controls.Tables.Model.SortDescription;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Provides a data source that contains all files.
    /// </summary>
    public class DistributionFilesTableDataSource : ContentDataSource
    {
        /// <summary>
        /// Gets the DistributionGroupViewModel that contains this DistributionFilesTableDataSource.
        /// </summary>
        public DistributionGroupViewModel DistributionGroupViewModel { get; private set; }

        /// <summary>
        /// Gets all the <see cref="DistributionFileTableRowContent"/> that are present in this data source.
        /// </summary>
        public IEnumerable<DistributionFileTableRowContent> AllDistributionFileRowContents
        {
            // The cast holds because PopulateTable only ever adds DistributionFileTableRowContent
            // rows. Any other row type would throw here when enumerated.
            get { return UnderlyingRows.Cast<DistributionFileTableRowContent>(); }
        }

        /// <summary>
        /// Icon column.
        /// </summary>
        public static readonly ColumnDescriptor IconColumnDescriptor = new ColumnDescriptor(new DataColumn(
            XName.Get("Icon", "http://schemas.example/GComponent.xsd"), string.Empty, typeof(ImageSource), true)
        {
            LiveDataColumn = true
        });

        /// <summary>
        /// Name column.
        /// </summary>
        public static readonly ColumnDescriptor NameColumnDescriptor = new ColumnDescriptor(new DataColumn(
            XName.Get("Name", "http://schemas.example/GComponent.xsd"), LocalizedStrings.DistributionFilesTable_NameColumnLabel, typeof(string), true)
        {
            LiveDataColumn = true
        });

        /// <summary>
        /// Output column.
        /// </summary>
        public static readonly ColumnDescriptor OutputColumnDescriptor = new ColumnDescriptor(new DataColumn(
            XName.Get("Output", "http://schemas.example/GComponent.xsd"),
            LocalizedStrings.DistributionFilesTable_OutputColumnLabel,
            typeof(string), true)
        {
            LiveDataColumn = true
        });

        /// <summary>
        /// The destination column.
        /// </summary>
        public static readonly ColumnDescriptor DestinationDescriptor = new ColumnDescriptor(new DataColumn(
            XName.Get("Destination", "http://schemas.example/GComponent.xsd"),
            LocalizedStrings.DistributionFilesTable_DestinationColumnLabel,
            typeof(string), false)
        {
            IsBatchEditable = false,
            LiveDataColumn = true
        });

        internal static DistributionFilesTableDataSource Create(DistributionGroupViewModel distributionGroupViewModel, IEnumerable<DistributionMemberItemViewModel> items)
        {
            // The order matters. Columns must exist before rows are added, and sorting needs the
            // rows to be in place first.
            var dataSource = new DistributionFilesTableDataSource() { DistributionGroupViewModel = distributionGroupViewModel };
            dataSource.InitializeColumns();
            dataSource.PopulateTable(items);
            dataSource.SortByName();
            return dataSource;
        }

        /// <summary>
        /// Creates a new instance of <see cref="DistributionFilesTableDataSource"/>.
        /// </summary>
        protected DistributionFilesTableDataSource()
        {

        }

        /// <summary>
        /// Overrides this method to add additional column descriptors.
        /// </summary>
        protected virtual void InitializeColumns()
        {
            AddColumn(IconColumnDescriptor);
            AddColumn(NameColumnDescriptor);
            AddColumn(OutputColumnDescriptor);
            AddColumn(DestinationDescriptor);
        }

        /// <summary>
        /// Populates the table with the distribution item views models.
        /// </summary>
        internal void PopulateTable(DistributionMemberItemViewModel item)
        {
            // A single item goes through the batch overload, so it gets the same de-duplication
            // and the single message flush.
            PopulateTable(item.ToEnumerable());
        }

        /// <summary>
        /// Populates the table with the distribution item views models.
        /// </summary>
        /// <param name="items">The viewmodels to be added to the table.</param>
        internal void PopulateTable(IEnumerable<DistributionMemberItemViewModel> items)
        {
            // Distinct drops repeated view models, so an item listed twice still gets only one
            // row.
            foreach (var viewModel in items.Distinct())
            {
                var rowContent = DistributionFileTableRowContent.Create(this, viewModel);
                Add(rowContent);
                // This passes false so each row only queues its error message. The flush below
                // then publishes the whole batch at once.
                rowContent.UpdateErrorStatus(false);
            }
            // The flush runs even when items is empty.
            FlushMessages();
        }

        private void SortByName()
        {
            // Sort descriptions are not setup before populating a table so need to add sort description and sort afterwards.
            AddSortDescription(new SortDescription(NameColumnDescriptor, ListSortDirection.Ascending));
            // Sort has to follow AddSortDescription, or the new description has no effect on the
            // rows already added.
            Sort();
        }
    }
}
