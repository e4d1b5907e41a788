/*
 * Wraps one distribution file row for the table view, exposing the member item's root and relative
 * install locations and supplying tooltips. RelativeLocation is an empty string when the item has
 * no install location. The icon column's tooltip lists the row's messages one per line, and the
 * name column's tooltip repeats the cell value.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using System;
using System.Linq;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    internal class DistributionFilesTableRowViewModel : ContentSctRowViewModel
    {
        public DistributionFilesTableRowViewModel(DistributionFileTableRowContent content, 
            DistributionFilesTableDataSource dataSource, DistributionFilesTableViewModel tableViewModel) : base(content, dataSource, tableViewModel)
        { }

        /// <summary>
        /// Hides the base RowContent with a typed cast, so it assumes the row was built from a
        /// DistributionFileTableRowContent.
        /// </summary>
        public DistributionFileTableRowContent RowContent => (DistributionFileTableRowContent)base.RowContent;

        public VelleviaRootLocation RootLocation => RowContent.AssociatedItem.RootLocation;

        public string RelativeLocation
        {
            get
            {
                if (!HasInstallLocation)
                {
                    return string.Empty;
                }

                return RowContent.AssociatedItem.RelativeLocation;
            }
        }

        public bool HasInstallLocation => RowContent.AssociatedItem.HasInstallLocation;

        public override object GetToolTip(IDataColumn column)
        {
            // An icon cell with no messages falls through to the base tooltip.
            if (DistributionFilesTableDataSource.IconColumnDescriptor.Column == column && RowContent.Messages.Any())
            {
                return string.Join(Environment.NewLine, RowContent.Messages.Select(m => m.FormattedText));
            }

            if (DistributionFilesTableDataSource.NameColumnDescriptor.Column == column)
            {
                return RowContent.GetValue(column);
            }

            return base.GetToolTip(column);
        }
    }
}
