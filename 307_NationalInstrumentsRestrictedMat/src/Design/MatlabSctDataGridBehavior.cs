/*
 * Sets up the MATLAB configuration table grid. Cells are built from a
 * DataTypeCellTemplateProvider, and the widths of known columns are adjusted after the base
 * behavior sets its column properties.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.ExternalCode.Design;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// A Behavior that converts the Sub VI Source Scalable Configuration Table(SCT) into its legacy mode.
    /// </summary>
    public class MatlabSctDataGridBehavior : ShellSctDataGridBehavior
    {
        /// <summary>
        /// One provider instance is created for each behavior instance and returned on every read.
        /// </summary>
        public override ITableCellTemplateProvider CellTemplateProvider { get; } = new DataTypeCellTemplateProvider();

        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataGridTemplateColumn column)
        {
            // The base runs first, so the widths set below override whatever the base assigned.
            // Columns not matched below keep the base settings.
            base.SetColumnProperties(columnDescriptor, column);

            if (columnDescriptor.Equals(ExternalLibraryDataSource.NameTreeColumnDescriptor))
            {
                // Each star column gets weight 1, so the columns share the remaining width
                // equally; with four star columns, each gets a quarter. MaxWidth is raised to
                // infinity to remove any cap on the name column.
                column.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                column.MaxWidth = double.PositiveInfinity;
            }

            else if (columnDescriptor.Equals(ExternalLibraryDataSource.MemberPathColumnDescriptor))
            {
                column.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }

            else if (columnDescriptor.Equals(MatlabDataSource.PrototypeColumnDescriptor))
            {
                column.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }

            else if (columnDescriptor.Equals(MatlabDataSource.DataTypeColumnDescriptor))
            {
                column.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
            }
            else if (columnDescriptor.Equals(MatlabDataSource.AddParameterButtonColumnDescriptor))
            {
                // The add-parameter button column sizes to its content and takes no share of the
                // star space.
                column.Width = new DataGridLength(1, DataGridLengthUnitType.Auto);
            }
        }        
    }
}
