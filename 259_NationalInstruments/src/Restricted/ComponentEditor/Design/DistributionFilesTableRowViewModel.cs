using System.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.ComponentEditor.SourceModel;
using System;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Represents a single virtual distribution item.
    /// </summary>
    public class DistributionFilesTableRowViewModel : ContentTableRowViewModel
    {
        /// <summary>
        /// Instantiates a new <see cref="DistributionFilesTableRowViewModel"/>.
        /// </summary>
        /// <param name="content">The <see cref="DistributionFileTableRowContent"/>.</param>
        /// <param name="dataSource">The <see cref="ContentDataSource"/>.</param>
        /// <param name="tableViewModel">The <see cref="DistributionFilesTableViewModel"/>.</param>
        public DistributionFilesTableRowViewModel(
            DistributionFileTableRowContent content,
            DistributionFilesTableDataSource dataSource,
            DistributionFilesTableViewModel tableViewModel) : base(content, dataSource, tableViewModel)
        {
        }

        /// <summary>
        /// Gets the associated row content.
        /// </summary>
        public new DistributionFileTableRowContent RowContent
        {
            // The cast holds because the constructor only accepts DistributionFileTableRowContent.
            get { return (DistributionFileTableRowContent)base.RowContent; }
        }

        /// <summary>
        /// Gets the root location for this distribution item.
        /// </summary>
        public VelleviaRootLocation RootLocation
        {
            get { return RowContent.AssociatedItem.RootLocation; }
        }

        /// <summary>
        /// Gets the relative root location for this distribution item.
        /// </summary>
        public string RelativeLocation
        {
            get { return RowContent.AssociatedItem.RelativeLocation; }
        }

        /// <inheritdoc />
        public override object GetToolTip(IDataColumn column)
        {
            // With messages present, the icon tooltip lists every message on the row, one per
            // line. Without messages it falls through to the base tooltip.
            if (DistributionFilesTableDataSource.IconColumnDescriptor.Column == column
                && RowContent.Messages.Any())
            {
                return string.Join(Environment.NewLine, RowContent.Messages.Select(m => m.FormattedText));
            }

            if (DistributionFilesTableDataSource.NameColumnDescriptor.Column == column)
            {
                // The name tooltip repeats the cell's own value.
                return RowContent.GetValue(column);
            }

            // Every other column, and the icon column when it has no messages, uses the base
            // tooltip.
            return base.GetToolTip(column);
        }
    }
}
