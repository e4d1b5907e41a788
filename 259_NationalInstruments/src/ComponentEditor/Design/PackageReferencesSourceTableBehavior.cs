using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.View;
using System;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Presenter class used for configuring the datagrid that will display all the add-ons
    /// used by a Project Library
    /// </summary>
    public class PackageReferencesSourceTableBehavior : SctDataGridBehavior
    {
        #region Overrides

        /// <inheritdoc />
        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataGridTemplateColumn column)
        {
            base.SetColumnProperties(columnDescriptor, column);
            // Version and state columns size to their header; all other columns share the
            // remaining width.
            DataGridLengthUnitType columnWidthType = GetDataGridLengthUnitType(columnDescriptor);
            // Width value 1 gives each star column an equal share; for SizeToHeader the value is
            // ignored.
            column.Width = new DataGridLength(1, columnWidthType);
        }

        /// <inheritdoc />
        public override ICellPopup CreateCellPopup(ITable table, ICell cell)
        {
            // Only combo box cells get a read-only popup, so the state can be picked from the list
            // but not typed.
            if (ComboBoxPopup.IsEditorFor(cell))
            {
                //we do not want to use an editable combo box for package reference table
                return new ComboBoxPopup(table, cell) { IsComboBoxEditable = false, };
            }
            else
            {
                return base.CreateCellPopup(table, cell);
            }
        }
        #endregion Overrides

        #region Private Helpers

        /// <summary>
        /// For certain columns we do not want to auto-resize them when we are generating the data grid.
        /// We'll set them to fill up the available space, instead.
        /// </summary>
        /// <param name="columnDescriptor">Associated column descriptor.</param>
        /// <returns>The width unit type for the column.</returns>
        private DataGridLengthUnitType GetDataGridLengthUnitType(ColumnDescriptor columnDescriptor)
        {
            return columnDescriptor.Equals(PackageReferenceItemDataSource.VersionColumnDescriptor) ||
                   columnDescriptor.Equals(PackageReferenceItemDataSource.ProjectStateColumnDescriptor) ?
                   DataGridLengthUnitType.SizeToHeader :
                   DataGridLengthUnitType.Star;
        }
        #endregion Private Helpers
    }
}
