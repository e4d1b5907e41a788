/*
 * Builds the table model behind the distribution files view, with four columns (icon, name, output
 * and destination) and one row per distinct distribution member. Create adds the columns, then the
 * rows, then sorts by name. The static descriptors are shared with the table behavior and the row
 * view model, which compare columns against them to decide sizing, editing and tooltips.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.MocCommon.Components.Resources;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class DistributionFilesTableDataSource : ContentDataSource
    {
        public static readonly ColumnDescriptor IconColumnDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("Icon", "http://www.ni.com/GComponent.xsd"),
            string.Empty, typeof(ImageSource), isReadOnly: false)
            {
                LiveDataColumn = true,
            });

        public static readonly ColumnDescriptor NameColumnDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("Name", "http://www.ni.com/GComponent.xsd"),
            LocalizedStrings.DistributionFilesTable_NameColumnLabel, typeof(string), isReadOnly: false)
            {
                LiveDataColumn = true,
            });

        /// <summary>
        /// Output and Destination are read-only and excluded from batch editing; their values
        /// change through cell popups instead.
        /// </summary>
        public static readonly ColumnDescriptor OutputColumnDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("Output", "http://www.ni.com/GComponent.xsd"),
            LocalizedStrings.DistributionFilesTable_OutputColumnLabel, typeof(void), isReadOnly: true)
            {
                IsBatchEditable = false,
                LiveDataColumn = true,
            });

        public static readonly ColumnDescriptor DestinationDescriptor = new ColumnDescriptor(
            new DataColumn(XName.Get("Destination", "http://www.ni.com/GComponent.xsd"),
            LocalizedStrings.DistributionFilesTable_DestinationColumnLabel, typeof(string), isReadOnly: true)
            {
                IsBatchEditable = false,
                LiveDataColumn = true,
            });

        public DistributionGroupViewModel DistributionGroupViewModel { get; private set; }

        /// <summary>
        /// Casts every underlying row, relying on PopulateTable having added only
        /// DistributionFileTableRowContent rows.
        /// </summary>
        public IEnumerable<DistributionFileTableRowContent> AllDistributionFileRowContents => UnderlyingRows.Cast<DistributionFileTableRowContent>();

        /// <summary>
        /// Order matters here: columns must exist before rows are populated, and sorting runs last
        /// so the initial rows appear in ascending name order.
        /// </summary>
        internal static DistributionFilesTableDataSource Create(DistributionGroupViewModel distributionGroupViewModel, IEnumerable<DistributionMemberItemViewModel> items)
        {
            var dataSource = new DistributionFilesTableDataSource()
            {
                DistributionGroupViewModel = distributionGroupViewModel
            };

            dataSource.InitializeColumns();
            dataSource.PopulateTable(items);
            dataSource.SortByName();

            return dataSource;
        }

        protected DistributionFilesTableDataSource()
        {
        }

        protected virtual void InitializeColumns()
        {
            AddColumn(IconColumnDescriptor);
            AddColumn(NameColumnDescriptor);
            AddColumn(OutputColumnDescriptor);
            AddColumn(DestinationDescriptor);
        }

        internal void PopulateTable(DistributionMemberItemViewModel item)
        {
            PopulateTable(item.ToEnumerable());
        }

        internal void PopulateTable(IEnumerable<DistributionMemberItemViewModel> items)
        {
            // Distinct removes repeats within this call only, using the items' default equality;
            // two identical entries in one batch yield a single row.
            foreach (var item in items.Distinct())
            {
                var row = DistributionFileTableRowContent.Create(this, item);
                Add(row);
                // Each row's error status is updated without flushing, and messages are flushed
                // once after the loop. A batch of five rows therefore causes one flush instead of
                // five, and an empty batch still flushes once.
                row.UpdateErrorStatus(flushMessages: false);
            }

            FlushMessages();
        }

        private void SortByName()
        {
            AddSortDescription(new NationalInstruments.Controls.Tables.Model.SortDescription(NameColumnDescriptor, ListSortDirection.Ascending));
            Sort();
        }
    }
}
