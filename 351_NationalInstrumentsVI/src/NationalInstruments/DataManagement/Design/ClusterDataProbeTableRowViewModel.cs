/*
 * Represents one row of the cluster probe table, which starts collapsed and reads each cell value
 * from its row content. It ignores edits and gives a tooltip only for the tree column.
 */
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.DataManagement.Design
{
    internal class ClusterDataProbeTableRowViewModel : SctRowViewModel<IRowContent>
    {
        public ClusterDataProbeTableRowViewModel(IRowContent rowContent, SctViewModel<IRowContent> sctViewModel) : base(rowContent, sctViewModel)
        {
            AreChildrenCollapsed = true;
        }

        public override object GetCellValue(IDataColumn column)
        {
            return RowContent.GetValue(column);
        }

        /// <summary>
        /// Values written from the grid are discarded, so the probe shows values but does not
        /// change them.
        /// </summary>
        public override void SetCellValue(IDataColumn column, object value)
        {
        }

        public override object GetToolTip(IDataColumn column)
        {
            if (column is TreeColumn)
            {
                // The tree column's value is assumed to be a string. An empty or null string gives
                // no tooltip.
                string toolTip = (string)GetCellValue(column);
                if (!string.IsNullOrEmpty(toolTip))
                {
                    return toolTip;
                }
            }

            return null;
        }
    }
}
