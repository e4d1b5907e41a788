/*
 * Connects the grid to the TabularView taken from its template: the content-provider link and
 * event handlers move from the old view to the new one, both managers are retargeted, and column
 * and row sizes are pushed to the new view.
 */
namespace NationalInstruments.Controls
{
    using NationalInstruments.Restricted;
    using System.CodeDom.Compiler;

    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Internal;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Controls.Primitives.Tables;
    using NationalInstruments.Controls.Primitives.Tables.Internal;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;

    public partial class DataGrid
    {
        private void InitializeTabularView(TabularView oldTabularView, TabularView newTabularView)
        {
            // Unhooking the old view first keeps a replaced template part from still sending
            // resize, scroll, active-cell and render events into this grid.
            if (oldTabularView != null)
            {
                oldTabularView.TabularCellContentProvider = null;
                oldTabularView.ColumnWidthManager.CellLengthChanged -= ColumnWidthManagerOnCellLengthChanged;
                oldTabularView.RowHeightManager.CellLengthChanged -= RowHeightManagerOnCellLengthChanged;
                oldTabularView.ViewportPositionChanged -= TabularViewViewportPositionChanged;
                oldTabularView.ActiveCellIndexChanged -= TabularViewActiveCellIndexChanged;
                oldTabularView.RenderCompleted -= OnViewportRenderCompleted;
            }
            if (newTabularView != null)
            {
                newTabularView.TabularCellContentProvider = this;
                newTabularView.ColumnWidthManager.CellLengthChanged += ColumnWidthManagerOnCellLengthChanged;
                newTabularView.RowHeightManager.CellLengthChanged += RowHeightManagerOnCellLengthChanged;
                newTabularView.ViewportPositionChanged += TabularViewViewportPositionChanged;
                newTabularView.ActiveCellIndexChanged += TabularViewActiveCellIndexChanged;
                newTabularView.RenderCompleted += OnViewportRenderCompleted;
            }

            // Managers are retargeted even when the new view is null; the two update calls below
            // then return without doing anything, since TabularView already holds the new view.
            _selectionManager.TargetTabularView = newTabularView;
            _interactionManager.TargetTabularView = newTabularView;
            UpdateTabularViewColumnLengths();
            UpdateTabularViewRowAndColumnHeaderHeights();
        }
    }
}
