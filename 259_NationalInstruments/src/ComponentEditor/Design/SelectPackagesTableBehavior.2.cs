using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.PackageManagement.Design;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Presenter class used for configuring the datagrid that will display all the add-ons
    /// existing in the current distribution.
    /// </summary>
    public class SelectPackagesTableBehavior : PackageTableDataGridBehavior
    {
        #region Overrides
        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, DataGridTemplateColumn column)
        {
            base.SetColumnProperties(columnDescriptor, column);
            // Only the chosen column's header is replaced with the "Add" label.
            if (columnDescriptor.Column == PackageTableDataSource.ChosenColumn)
            {
                column.Header = LocalizedStrings.SelectPackagesDialog_AddColumnLabel;
            }
        }

        protected override PlatformBrush GetTextForegroundBrush(PackageTableRowViewModel rowViewModel)
        {
            //if the package is forced chosen, let's display the row in the specified color
            if (((SelectPackagesTableRowViewModel)rowViewModel).RowContent.ForceChosen)
            {
                // Forced rows are greyed out to show they cannot be unchecked.
                return PlatformBrushes.NIGrayNeutral68;
            }

            return base.GetTextForegroundBrush(rowViewModel);
        }
        #endregion Overrides
    }
}
