/*
 * Hit-tests a WPF table and wraps what it finds as an ICell. FindCell walks each hit visual up the
 * visual tree, remembering any DataGridCell and any "DataGridHeaderBorder" element it passes, and
 * at the first DataGrid ancestor it returns either a column-header cell or a data-cell wrapper.
 * WpfDataGridColumnHeader reads its value from the column default. It writes through the group's
 * TableViewModel across the group's whole row range, and it reports the bounds of editable cells
 * beneath it. Focus, selection, popup and row queries on a header are no-ops that return null,
 * false, -1 or an empty rect.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using JetBrains.Annotations;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// WPF <see cref="ScalableConfigurationTableBase"/>.
    /// </summary>
    public class WpfScalableConfigurationTable : ScalableConfigurationTableBase
    {
        /// <summary>
        /// Hits are tried in order, and the first one with a DataGrid ancestor decides the result;
        /// hits with no DataGrid ancestor are skipped, and null comes back when none has one.
        /// </summary>
        internal override ICell FindCell(IEnumerable<DependencyObject> visualHits, Point mousePosition)
        {
            foreach (var currentVisual in visualHits)
            {
                // Both trackers reset per hit so a cell or header found under an earlier hit
                // cannot leak into a later one.
                DataGridCell dataGridCell = null;
                Border wpfDataGridHeaderBorder = null;
                // Each DataGridCell or header border met on the way up overwrites the previous
                // one, so the one closest to the DataGrid wins; the walk ends at the first
                // DataGrid reached.
                for (var visual = currentVisual; visual != null; visual = VisualTreeHelper.GetParent(visual))
                {
                    if (visual is DataGridCell)
                    {
                        dataGridCell = visual as DataGridCell;
                    }
                    
                    // Matched by type name alone; if that element does not derive from Border, the
                    // cast yields null and the header path below is not taken.
                    if (visual.GetType().Name == "DataGridHeaderBorder")
                    {
                        wpfDataGridHeaderBorder = visual as Border;
                    }

                    if (visual is DataGrid)
                    {
                        // Height is truncated to int, so a grid with desired height under one
                        // pixel ends the whole search with no cell, even if later hits remain.
                        if ((int)(visual as UIElement).DesiredSize.Height == 0)
                            return null;

                        // The header path applies only when no data cell lay between the hit and
                        // the grid, so a click inside a cell never resolves to its header.
                        if (dataGridCell == null && wpfDataGridHeaderBorder != null)
                        {
                            var wpfDataGrid = visual as DataGrid;
                            // The header's DataContext text is compared with each column's display
                            // name; for example, a header showing "Gain" matches the column whose
                            // data column is named "Gain". With no match, Create returns null.
                            var matchColumn =
                                wpfDataGrid.Columns.FirstOrDefault(c => GetColumnName(c) == wpfDataGridHeaderBorder.DataContext.ToString());

                            // Converts the header's descendant bounds into this table's coordinate
                            // space, so the header rect is comparable with other table-relative
                            // positions.
                            Rect bounds =
                            wpfDataGridHeaderBorder.TransformToAncestor(this).TransformBounds(wpfDataGridHeaderBorder.GetDescendantBounds());
                            return WpfDataGridColumnHeader.Create(wpfDataGrid, matchColumn, bounds, ItemsControl);
                        }

                        return WpfDataGridCell.Create(dataGridCell, ItemsControl);
                    }
                }
            }
            return null;
        }

        /// <inheritdoc />
        public override ICell GetCurrentCell()
        {
            // No current cell is tracked, so callers always get null here.
            return null;
        }

        /// <inheritdoc />
        protected override bool MouseIsOverCachedCell([NotNull] MouseEventArgs e)
        {
            // No cell is cached, so this answers false for every mouse event.
            return false;
        }

        /// <summary>
        /// Columns without a data column yield an empty name, so they can only match a header whose
        /// DataContext text is empty.
        /// </summary>
        private static string GetColumnName(DataGridColumn column)
        {
            var dataColumn = column.GetDataColumn();
            if (dataColumn != null)
            {
                return dataColumn.DisplayName;
            }
            return string.Empty;
        }

        /// <inheritdoc />
        protected override IEnumerable<CellAdorner> CreateAdorners()
        {
            return Enumerable.Empty<CellAdorner>();
        }
    }

    /// <summary>
    /// Represents a cell which is a <see cref="DataGridColumnHeader"/> of a WPF <see cref="DataGrid"/>.
    /// </summary>
    public sealed class WpfDataGridColumnHeader : ICell
    {
        /// <summary>
        /// All four fields are set once by the private constructor and never change, so a header
        /// instance is a snapshot of the grid state at hit time.
        /// </summary>
        private readonly DataGrid _dataGrid;
        private readonly DataGridColumn _column;
        private readonly Rect _bounds;
        private readonly ItemsControl _dataGridItemsControl;

        /// <summary>
        /// Create a WpfDataGridColumnHeader instance.
        /// </summary>
        /// <param name="dataGrid">DataGrid that the instance belong to.</param>
        /// <param name="column">The DataGridColumn</param>
        /// <param name="bounds">Bounds of Column.</param>
        /// <param name="dataGridItemsControl">Container of DataGrid.</param>
        /// <returns>An instance of <see cref="WpfDataGridColumnHeader"/>.</returns>
        [ContractAnnotation("column: null => null")]
        public static WpfDataGridColumnHeader Create(DataGrid dataGrid, DataGridColumn column, Rect bounds, ItemsControl dataGridItemsControl)
        {
            // A null column gives a null result, as the contract annotation states; FindCell
            // passes that null straight back to its caller.
            if (column != null)
            {
                return new WpfDataGridColumnHeader(dataGrid, column, bounds, dataGridItemsControl);
            }
            else
            {
                return null;
            }
        }

        private WpfDataGridColumnHeader(DataGrid dataGrid, DataGridColumn column, Rect bounds, ItemsControl dataGridItemsControl)
        {
            _dataGrid = dataGrid;
            _column = column;
            _bounds = bounds;
            _dataGridItemsControl = dataGridItemsControl;
        }

        /// <summary>
        /// The <see cref="IDataColumn"/> that the cell belongs to.
        /// </summary>
        public IDataColumn Column => _column.GetDataColumn();

        /// <summary>
        /// Gets the <see cref="IDataColumn"/> that the cell belongs to.
        /// </summary>
        public ColumnDescriptor ColumnDescriptor => _column.GetColumnDescriptor();

        /// <summary>
        /// The bounds of the cell.
        /// </summary>
        public Rect Bounds => _bounds;

        /// <summary>
        /// The visible bounds of the cell.
        /// </summary>
        public Rect VisibleBounds => Bounds;

        /// <summary>
        /// The parent <see cref="ItemsControl"/>.
        /// </summary>
        public ItemsControl DataGridItemsControl => _dataGridItemsControl; 

        /// <inheritdoc />
        public bool IsEditable
        {
            get { return !Column.IsReadOnly; }
        }

        /// <inheritdoc />
        public bool HasPopup
        {
            get { return false; }
        }

        /// <inheritdoc />
        public ICellPopup CreatePopup(ITable table)
        {
            return null;
        }

        /// <inheritdoc />
        public IEnumerable<CellAdorner> CreateAdorners(ITable table, Point mousePoint)
        {
            return Enumerable.Empty<CellAdorner>();
        }

        /// <summary>
        /// A single-element sequence holding the group's full row range, so the Value setter and
        /// EditableRowCount act on every row of the group at once.
        /// </summary>
        private IEnumerable<DataRowRange> GroupRowRange
        {
            get
            {
                return new[] { TableGroupViewModel.GroupDescription.RowRange };
            }
        }

        /// <inheritdoc />
        public object Value
        {
            // Reading gives the column default rather than any row's value; writing pushes the
            // value to all rows in the group.
            get { return Column.DefaultValue; }
            set { TableViewModel.SetValue(Column, value, GroupRowRange); }
        }

        /// <inheritdoc />
        public int EditableRowCount => TableViewModel.EditableRowCount(Column, GroupRowRange);

        /// <summary>
        /// Depends on the DataGrid's DataContext being a TableGroupViewModel; otherwise
        /// TableGroupViewModel is null and every member that goes through it throws.
        /// </summary>
        private TableViewModel TableViewModel => TableGroupViewModel.TableViewModel;

        /// <summary>
        /// Gets the TableGroupViewModel this cell is contained in.
        /// </summary>
        public TableGroupViewModel TableGroupViewModel => _dataGrid.DataContext as TableGroupViewModel;

        private Rect GetBounds(DataGridCell cell)
        {
            return WpfDataGridCell.GetBounds(cell, _dataGridItemsControl);
        }

        private IEnumerable<DataGridCell> ActiveDataGridCells
        {
            get
            {
                // The query is deferred, so each enumeration walks the grid's visual tree again
                // and sees only cells currently present; it keeps cells of this header's data
                // column that are editable for it.
                var activeCells =
                    from dataGridCell in VisualTreeWalker.FindVisualChildren<DataGridCell>(_dataGrid)
                    where dataGridCell.Column.GetDataColumn() == Column && dataGridCell.IsEditable(Column)
                    select dataGridCell;
                return activeCells;
            }
        }

        /// <summary>
        /// Gets all the active cells.
        /// </summary>
        public IEnumerable<Rect> ActiveCells => ActiveDataGridCells.Select(GetBounds);

        /// <inheritdoc />
        public bool IsDifferent(ICell otherCell)
        {
            // Any object that is not a header, including null, counts as different; two headers
            // are the same only when their data columns compare equal with ==.
            return !(otherCell is WpfDataGridColumnHeader) || !((otherCell as WpfDataGridColumnHeader).Column == this.Column);
        }

        /// <inheritdoc />
        public bool IsSelected => false;

        /// <inheritdoc />
        public void SelectOnlyThisRow()
        {
            // A header has no row to select, so this does nothing.
            return;
        }

        /// <inheritdoc />
        public int LocalRowIndex => -1;

        /// <inheritdoc />
        public bool IsColumnHeader => true;

        /// <inheritdoc />
        public FrameworkElement CreateCustomControl()
        {
            return null;
        }

        [CanBeNull]
        private WpfDataGridBehavior WpfDataGridBehavior{
            get { return _dataGrid.GetWpfDataGridBehavior(); }
        }

        /// <inheritdoc />
        public IEnumerable<object> AvailableValues
        {
            [Pure]
            get { return Column.AvailableValues; }
        }

        /// <inheritdoc />
        public void Focus()
        {
            return;
        }

        /// <inheritdoc />
        public void FocusAndMove(FocusNavigationDirection direction)
        {
            return;
        }

        /// <inheritdoc />
        [CanBeNull]
        public ICell FindCellInGroup(int rowIndex, IDataColumn column)
        {
            return null;
        }

        /// <summary>
        /// Indicates whether the cell can support inline edit or not.
        /// </summary>
        public bool IsInlineEditable()
        {
            return false;
        }

        /// <inheritdoc />
        public IEnumerable<DataRowRange> SelectedRowRanges { get; set; }

        /// <inheritdoc />
        public Rect RowBounds(bool includeFrozenColumns)
        {
            // A header has no row, so the result is an all-zero rect regardless of
            // includeFrozenColumns.
            return new Rect();
        }
    }

}
