/*
 * Customizes the package table grid for the package selection dialog. It creates no cell adorners
 * and uses zero focus-visual opacity. It also relabels the chosen column's header as the add
 * column and greys the text of rows whose package is forced chosen. Other columns and rows keep
 * the base behavior.
 */
using NationalInstruments.Controls.Tables.View;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PackageManagement.Design;
using System.Collections.Generic;
using System.Linq;
using ColumnDescriptor = NationalInstruments.Controls.Tables.Model.ColumnDescriptor;
using static NationalInstruments.ComponentEditor.Resources.LocalizedStrings;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Behavior for the Select Packages Table
    /// </summary>
    public class SelectPackagesTableBehavior : PackageTableDataGridBehavior
    {
        /// <summary>
        /// How opaque we will fade it when no table rows are selected
        /// </summary>
        public override double FocusVisualOpacity { get => 0.0; }

        /// <inheritdoc />
        public override IEnumerable<CellAdorner> CreateCellAdorners(ITable table, System.Windows.UIElement adornedElement)
        {
            return Enumerable.Empty<CellAdorner>();
        }

        /// <inheritdoc />
        protected override void SetColumnProperties(ColumnDescriptor columnDescriptor, Controls.DataGridTemplateColumn column)
        {
            // Base setup runs first, so the header assigned below replaces the base header only
            // for the chosen column.
            base.SetColumnProperties(columnDescriptor, column);

            if (columnDescriptor.Column == PackageTableDataSource.ChosenColumn)
            {
                column.Header = SelectPackagesDialog_AddColumnLabel;
            }
        }

        /// <inheritdoc />
        protected override PlatformBrush GetTextForegroundBrush(PackageTableRowViewModel rowViewModel)
        {
            // The cast assumes each row view model in this grid is a
            // SelectPackagesTableRowViewModel. Forced rows get a fixed neutral grey, and all other
            // rows get the base brush.
            return ((SelectPackagesTableRowViewModel)rowViewModel).RowContent.ForceChosen
                ? PlatformBrushes.NIGrayNeutral68
                : base.GetTextForegroundBrush(rowViewModel);
        }
    }
}
