/*
 * Sets the column layout of the cluster probe table: a tree column with a minimum width of 150 and
 * a frozen-column limit one unit above that. The last column extends to the edge, each data column
 * gets an equal star width, and cells come from the cluster probe template provider.
 */
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.DataManagement.Design
{
    internal class ClusterDataProbeTableBehavior : ShellSctDataViewerBehavior
    {
        public override double TreeColumnMinWidth => 150;

        public override double DefaultFrozenColumnMaxWidth => TreeColumnMinWidth + 1;

        protected override bool ExtendLastColumnToEdge => true;

        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataViewerTemplateColumn column)
        {
            base.SetColumnProperties(columnDescriptor, column);
            // The width set by the base method is replaced, so one star for each column shares the
            // remaining width equally.
            column.Width = new DataViewerLength(1, DataViewerLengthUnitType.Star);
        }

        public override ISctCellTemplateProvider CellTemplateProvider { get; } = new ClusterProbeCellTemplateProvider();
    }
}
