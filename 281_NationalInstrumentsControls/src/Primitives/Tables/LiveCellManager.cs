using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Controls.Primitives.Tables
{
    /// <summary>
    /// A cell of a <see cref="VirtualizedGrid"/> that is shown by a live control instead of the rendered image: the active
    /// cell, the cell under the mouse, and the cells of the grid's live region.
    /// </summary>
    internal sealed class LiveCell
    {
        /// <summary>Gets or sets the index of the cell the control shows now.</summary>
        public TableIndex Index { get; set; } = TableIndex.Invalid;

        /// <summary>Gets or sets the index the control moves to on the next update.</summary>
        public TableIndex NextIndex { get; set; } = TableIndex.Invalid;

        /// <summary>Gets or sets the index the control's data was last loaded for.</summary>
        public TableIndex LastIndex { get; set; } = TableIndex.Invalid;

        /// <summary>Gets or sets the live control.</summary>
        public FrameworkElement Element { get; set; }

        /// <summary>Gets or sets the template key the control was made from.</summary>
        public object TemplateKey { get; set; }

        /// <summary>Gets or sets the value key the control's data was last loaded for.</summary>
        public object LastValueKey { get; set; }

        public override string ToString() => "LiveCell " + Index;
    }

    /// <summary>
    /// Keeps the live cells of a <see cref="VirtualizedGrid"/>: the active cell, the cell under the mouse, and one cell
    /// for each cell of the live region that is in the viewport.
    /// </summary>
    internal sealed class LiveCellManager
    {
        private readonly VirtualizedGrid _grid;
        private readonly Dictionary<TableIndex, LiveCell> _regionCells = new Dictionary<TableIndex, LiveCell>();

        public LiveCellManager(VirtualizedGrid grid)
        {
            _grid = grid;
        }

        /// <summary>Gets the cell that has the keyboard focus or is being edited.</summary>
        public LiveCell ActiveCell { get; } = new LiveCell();

        /// <summary>Gets the cell under the mouse.</summary>
        public LiveCell MouseOverCell { get; } = new LiveCell();

        /// <summary>Gets or sets the cells that always have live controls while they are in the viewport.</summary>
        public TabularCellRegion LiveRegion { get; set; }

        /// <summary>Returns every live cell: the active one, the one under the mouse, then those of the live region.</summary>
        public IEnumerable<LiveCell> GetLiveCells()
        {
            yield return ActiveCell;
            yield return MouseOverCell;
            foreach (var cell in _regionCells.Values.ToList())
            {
                yield return cell;
            }
        }

        /// <summary>Returns the distinct valid indices of the live cells.</summary>
        public List<TableIndex> GetLiveCellIndices()
        {
            return GetLiveCells().Select(cell => cell.Index).Where(index => index != TableIndex.Invalid).Distinct().ToList();
        }

        /// <summary>Returns the live cell at an index, preferring the active cell, then the cell under the mouse; or null.</summary>
        public LiveCell GetLiveCell(TableIndex index)
        {
            if (index == TableIndex.Invalid)
            {
                return null;
            }

            if (ActiveCell.Index == index)
            {
                return ActiveCell;
            }

            if (MouseOverCell.Index == index)
            {
                return MouseOverCell;
            }

            return _regionCells.TryGetValue(index, out var cell) ? cell : null;
        }

        /// <summary>
        /// Makes the live cells of the live region those of its cells that are in the viewport, and not already the active
        /// cell or the cell under the mouse.
        /// </summary>
        /// <returns>The cells that left; their controls are to be removed.</returns>
        public List<LiveCell> UpdateVisibleLiveCellIndices()
        {
            var visible = LiveRegion.GetCellsInWindow(_grid.ViewportIndexBounds);
            visible.Remove(ActiveCell.Index);
            visible.Remove(MouseOverCell.Index);

            var removed = new List<LiveCell>();
            foreach (var index in _regionCells.Keys.Where(index => !visible.Contains(index)).ToList())
            {
                var cell = _regionCells[index];
                _regionCells.Remove(index);
                if (cell.Element != null)
                {
                    removed.Add(cell);
                }
            }

            foreach (var index in visible)
            {
                if (!_regionCells.ContainsKey(index))
                {
                    _regionCells.Add(index, new LiveCell { Index = index, NextIndex = index });
                }
            }

            return removed;
        }
    }
}
