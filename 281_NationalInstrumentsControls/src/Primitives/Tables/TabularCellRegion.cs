using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives.Tables;

/// <summary>
/// A group of cells that are part of a <see cref="TabularGrid"/>'s requested cells.
/// Unlike <see cref="NonContiguousRange"/>, we want to be able to represent all cells (row and column header included) and we need to be able to represent cells without necessarily knowing which
/// cells exists in the TabularGrid at a given time. Instead, a <see cref="TabularCellRegion"/> decides on visibility at a time the tabular grid requests the cells of interest.
/// <para />
/// Each <see cref="TabularCellRegion"/> is considered immutable, just like <see cref="NonContiguousRange"/>, to allow for easier comparison and simpler code.
/// In fact, operations on two <see cref="TabularCellRegion"/> will often return a third (where the operation is after A and B not the result of A and B).
/// </summary>
[TypeConverter(typeof(TabularCellRegionConverter))]
public struct TabularCellRegion : IEquatable<TabularCellRegion>
{
    #region Properties

    /// <summary>
    /// Is this CellRegion empty?
    /// </summary>
    public bool IsEmpty => !Requested.Any();

    /// <summary>
    /// Does this CellRegion have all cells within the <see cref="TabularGrid"/>?
    /// </summary>
    public bool IsEntireTable => Requested.Contains(new TableIndex(RowHeaderIndex, ColumnHeaderIndex));

    #endregion Properties

    #region Public methods

    /// <summary>
    /// Given a particular window of interest, return a hash set of cell indices that are within this window.
    /// If the entire column or row of cells are requested and extend beyond the window, only the cells within the window will be returned, not all cells in the row/column.
    /// Provided that the cross-axis of the requested indices (e.g. the row index of a column requested) is within the window.
    /// </summary>
    /// <param name="window">The window of interest to compare against.</param>
    /// <returns>A hash set of cell indices that are within this window.</returns>
    public HashSet<TableIndex> GetCellsInWindow(Int32Rect window)
    {
        // A default instance has no set, and it contributes no cells.
        if (_requested is null)
            return new HashSet<TableIndex>();

        // This is a set, so overlapping rows, columns and single cells add each cell only once.
        HashSet<TableIndex> cellsInWindow = new HashSet<TableIndex>();

        foreach (TableIndex cell in _requested)
        {
            // A negative row with a non-negative column stands for the whole column, and the
            // reverse for a whole row. Any negative value counts as the marker, not just -1. Only
            // the part inside the window is expanded.
            if (cell.RowIndex < 0 && cell.ColumnIndex >= 0)
            {
                if (cell.ColumnIndex >= window.X && cell.ColumnIndex <= window.X + window.Width)
                    cellsInWindow.AddRange(CellsFromColumn(cell.ColumnIndex, window));
            }
            else if (cell.RowIndex >= 0 && cell.ColumnIndex < 0)
            {
                if (cell.RowIndex >= window.Y && cell.RowIndex <= window.Y + window.Height)
                    cellsInWindow.AddRange(CellsFromRow(cell.RowIndex, window));
            }
            else if (cell.RowIndex < 0 && cell.ColumnIndex < 0)
            {
                cellsInWindow.AddRange(AllCells(window));
                // Only the whole-table entry reaches here. Every other entry would add cells
                // already in the set, so the loop stops.
                break; // No sense to check remaining cells, we've already added all cells in the window.
            }
            else
            {
                // Cell index specified. Verify that it's within the window.
                if (cell.RowIndex >= window.Y && cell.RowIndex <= window.Y + window.Height &&
                    cell.ColumnIndex >= window.X && cell.ColumnIndex <= window.X + window.Width)
                {
                    cellsInWindow.Add(cell);
                }
            }
        }

        return cellsInWindow;
    }

    /// <summary>
    /// Check to see if the given index is within this TabularCellRegion.  Note that this will also check to see whether this
    /// TabularCellRegion includes a column or row of the index given.
    /// </summary>
    /// <param name="index">TableIndex to see whether is contained in this region or not.</param>
    /// <returns>True if this region contains the given index.</returns>
    public bool Contains(TableIndex index) =>
        IsEntireTable ||
        Requested.Contains(index) ||
        Requested.Any(rindex => (rindex.RowIndex < 0 && rindex.ColumnIndex == index.ColumnIndex) ||
                                (rindex.ColumnIndex < 0 && rindex.RowIndex == index.RowIndex));

    /// <summary>
    /// Check to see if all the indices are within this TabularCellRegion.  Note that this will also check to see whether this
    /// TabularCellRegion includes the columns or rows of each index given.
    /// </summary>
    /// <param name="indices">Collection of TableIndex</param>
    /// <returns>True if all indices are contained within this region.</returns>
    public bool Contains(IEnumerable<TableIndex> indices) => IsEntireTable || (!IsEmpty && indices.All(Contains));

    /// <summary>
    /// Check if another region is fully within this region.
    /// </summary>
    public bool Contains(TabularCellRegion region) => Contains(region.Requested);

    /// <summary>
    /// Generates a new CellRegion by adding all cells in <paramref name="row"/>
    /// </summary>
    public TabularCellRegion AddRow(int row) => AddTo(new TableIndex(row, ColumnHeaderIndex));

    /// <summary>
    /// Generates a new CellRegion by removing all cells in <paramref name="row"/>
    /// </summary>
    public TabularCellRegion RemoveRow(int row) => RemoveFrom(new TableIndex(row, ColumnHeaderIndex));

    /// <summary>
    /// Generates a new CellRegion by adding all cells in <paramref name="column"/>
    /// </summary>
    public TabularCellRegion AddColumn(int column) => AddTo(new TableIndex(RowHeaderIndex, column));

    /// <summary>
    /// Generates a new CellRegion by removing all cells in <paramref name="column"/>
    /// </summary>
    public TabularCellRegion RemoveColumn(int column) => RemoveFrom(new TableIndex(RowHeaderIndex, column));

    /// <summary>
    /// Generates a new CellRegion by adding the cell at <paramref name="index"/> to it.
    /// </summary>
    public TabularCellRegion AddCell(TableIndex index) => AddTo(index);

    /// <summary>
    /// Generates a new CellRegion by removing the cell at <paramref name="index"/> from it.
    /// </summary>
    public TabularCellRegion RemoveCell(TableIndex index) => RemoveFrom(index);

    /// <summary>
    /// Generates a new CellRegion by shifting all column indices by <paramref name="shiftAmount"/>. Negative values will translate to shifting columns left.
    /// Shifting will not remove columns, nor will shifting any existing row indices negative.
    /// </summary>
    /// <remarks>
    /// This is used for when a column insert/delete occurs and we must shift the requested cells to match the underlying model
    /// this cell region maps to.
    /// </remarks>
    public TabularCellRegion ShiftColumns(int shiftAmount)
    {
        // The same instance is returned, so callers can compare against the original to see that
        // nothing changed.
        if (shiftAmount == 0 || IsEmpty)
            return this;

        var newRequest = new HashSet<TableIndex>();
        foreach (var index in Requested)
        {
            // Whole-row entries and the whole-table entry have no column to move, so they pass
            // through unchanged.
            if (index.ColumnIndex < 0)
            {
                // Just copy row index as is.
                newRequest.Add(index);
            }
            else
            {
                // The shifted column can drop below zero. For example, column 1 shifted by -2
                // gives -1.
                var newColumnIndex = index.ColumnIndex + shiftAmount;
                // Negative results are dropped rather than kept, because a negative column would
                // turn the cell into a whole-row marker.
                if (newColumnIndex >= 0)
                    newRequest.Add(new TableIndex(index.RowIndex, newColumnIndex));
            }
        }

        return new TabularCellRegion(newRequest);
    }

    /// <summary>
    /// Returns true if this cell region object is equal to the another cell region object.
    /// </summary>
    /// <param name="other">Object to compare with</param>
    /// <returns>true if equal</returns>
    public bool Equals(TabularCellRegion other) => Requested.SetEquals(other.Requested);

    /// <summary>
    /// Returns true if the specified object is equal to the this cell region object.
    /// </summary>
    /// <param name="obj">Object to compare with</param>
    /// <returns>true if equal</returns>
    public override bool Equals(object? obj) => obj is TabularCellRegion && Equals(obj.AssertType<TabularCellRegion>());

    /// <summary>
    /// Getting the hash code.
    /// </summary>
    /// <returns>The hash code.</returns>
    public override int GetHashCode() => Requested.Count;//Bad performance, do not user. Don't throw does to hash set not supporting hash code.

    /// <summary>
    /// Formats the current cell region object as a string.
    /// </summary>
    /// <returns>A string representing the current cell region object.</returns>
    public override string ToString() => string.Join(";", Requested);

    #endregion Public methods

    #region Statics

    #region Public API

    /// <summary>
    /// Operator overload for combining two CellRegions into one.
    /// </summary>
    public static TabularCellRegion operator +(TabularCellRegion region1, TabularCellRegion region2)
    {
        // When exactly one side is a default region, the other side is returned as is. When both
        // are default, the union below yields a new empty set instead of null.
        if (region1._requested is null && region2._requested is not null)
            return region2;

        if (region1._requested is not null && region2._requested is null)
            return region1;

        var newCombined = new HashSet<TableIndex>(region1.Requested);
        newCombined.UnionWith(region2.Requested);

        return new TabularCellRegion(newCombined);
    }

    /// <summary>
    /// Returns a CellRegion that contains all the unique elements from both <paramref name="region1"/> and <paramref name="region2"/>.
    /// </summary>
    public static TabularCellRegion Add(TabularCellRegion region1, TabularCellRegion region2) => region1 + region2;

    /// <summary>
    /// Subtract region.
    /// </summary>
    public static TabularCellRegion operator -(TabularCellRegion region1, TabularCellRegion region2)
    {
        // A default region has nothing to remove from, so it is returned unchanged.
        if (region1._requested is null)
            return region1; // can't subtract from empty list

        // The set is copied so that region1, which may be shared, stays untouched.
        var newExcept = new HashSet<TableIndex>(region1._requested);
        newExcept.ExceptWith(region2.Requested);

        return new TabularCellRegion(newExcept);
    }

    /// <summary>
    /// Finds the difference between two regions.
    /// </summary>
    /// <param name="region1">The first region.</param>
    /// <param name="region2">The second region.</param>
    public static TabularCellRegion Subtract(TabularCellRegion region1, TabularCellRegion region2)
    {
        return region1 - region2;
    }

    /// <summary>
    /// Operator overload for determining equality between two TabularCellRegions.
    /// </summary>
    /// <param name="region1">TabularCellRegion to compare with</param>
    /// <param name="region2">TabularCellRegion to compare against</param>
    /// <returns>true if equal</returns>
    public static bool operator ==(TabularCellRegion region1, TabularCellRegion region2) => object.Equals(region1, region2);

    /// <summary>
    /// Operator overload for determining whether two TabularCellRegions are not equal.
    /// </summary>
    /// <param name="region1">TabularCellRegion to compare with</param>
    /// <param name="region2">TabularCellRegion to compare against</param>
    /// <returns>true if not equal</returns>
    public static bool operator !=(TabularCellRegion region1, TabularCellRegion region2) => !object.Equals(region1, region2);

    /// <summary>
    /// An empty TabularCellRegion, for initialization only.
    /// </summary>
    public static readonly TabularCellRegion Empty = default;

    /// <summary>
    /// A <see cref="TabularCellRegion"/> that points to an entire <see cref="TabularGrid"/> which can include both Row and Column headers.
    /// </summary>
    public static readonly TabularCellRegion EntireTable = FromCell(new TableIndex(RowHeaderIndex, ColumnHeaderIndex));

    /// <summary>
    /// Build a <see cref="TabularCellRegion"/> based on an entire row.
    /// </summary>
    /// <param name="row">Row index</param>
    /// <returns>A new TabularCellRegion if not empty</returns>
    public static TabularCellRegion FromRow(int row) => new TabularCellRegion(new HashSet<TableIndex>{ new TableIndex(row, ColumnHeaderIndex) });

    /// <summary>
    /// Build a <see cref="TabularCellRegion"/> based on an entire column.
    /// </summary>
    /// <param name="column">Column index</param>
    public static TabularCellRegion FromColumn(int column) => new TabularCellRegion(new HashSet<TableIndex>{ new TableIndex(RowHeaderIndex, column) });

    /// <summary>
    /// Creates a <see cref="TabularCellRegion"/> consisting of a single <see cref="TableIndex"/>.
    /// Passing in <see cref="TableIndex.Invalid"/>, will result in an empty region.
    /// </summary>
    public static TabularCellRegion FromCell(TableIndex index)
    {
        // The double negation means index == TableIndex.Invalid. In that case the shared empty set
        // is used instead of a new allocation.
        if (!(index != TableIndex.Invalid))
            return new TabularCellRegion(_emptyRequested);
        return new TabularCellRegion(new HashSet<TableIndex>() { index });
    }

    /// <summary>
    /// Creates a <see cref="TabularCellRegion"/> consisting of multiple <see cref="TableIndex"/>.
    /// Any instance of <see cref="TableIndex.Invalid"/> will be omitted.
    /// </summary>
    public static TabularCellRegion FromCells(IEnumerable<TableIndex> indices) => new TabularCellRegion(indices.Where(x => x != TableIndex.Invalid).ToHashSet());

    /// <summary>
    /// Creates a <see cref="TabularCellRegion"/> consisting of multiple <see cref="TableIndex"/>.
    /// Any instance of <see cref="TableIndex.Invalid"/> will be omitted.
    /// </summary>
    public static TabularCellRegion FromCells(params TableIndex[] indices) => FromCells(indices.AsEnumerable());

    #endregion Public API

    #region Internal Use

    /// <summary>
    /// A row index of -1 means every row, so a cell with this row names a whole column.
    /// </summary>
    private const int RowHeaderIndex = -1;
    /// <summary>
    /// A column index of -1 means every column. Pairing it with RowHeaderIndex gives the
    /// whole-table marker.
    /// </summary>
    private const int ColumnHeaderIndex = -1;

    /// <summary>
    /// This empty set is shared by every empty region. The shown code always copies before changing
    /// a set, so this one is never modified.
    /// </summary>
    private static readonly HashSet<TableIndex> _emptyRequested = new HashSet<TableIndex>();
    /// <summary>
    /// This is null for default instances such as Empty. Reading through Requested avoids null
    /// checks.
    /// </summary>
    private readonly HashSet<TableIndex>? _requested;

    // Hides that _requested can be null.
    private HashSet<TableIndex> Requested => _requested ?? _emptyRequested;

    /// <summary>
    /// Constructs a <see cref="TabularCellRegion"/> from the given collection cell indices.
    /// </summary>
    private TabularCellRegion(HashSet<TableIndex> requestedIndices)
    {
        // The set is stored without a copy, so a caller must not change it after construction or
        // the region is no longer immutable.
        _requested = requestedIndices;
    }

    private static IEnumerable<TableIndex> CellsFromColumn(int column, Int32Rect window)
    {
        var cells = new HashSet<TableIndex>();

        // Both window edges are inclusive, so Height + 1 rows are produced. For example, Y = 2 and
        // Height = 3 give rows 2, 3, 4 and 5.
        for (int row = window.Y; row <= window.Y + window.Height; row++)
            cells.Add(new TableIndex(row, column));

        return cells;
    }

    private static IEnumerable<TableIndex> CellsFromRow(int row, Int32Rect window)
    {
        var cells = new HashSet<TableIndex>();

        // Inclusive like the column case: X = 0 and Width = 4 give columns 0 through 4, which is
        // five cells.
        for (int col = window.X; col <= window.X + window.Width; col++)
            cells.Add(new TableIndex(row, col));

        return cells;
    }

    private static IEnumerable<TableIndex> AllCells(Int32Rect window)
    {
        var cells = new HashSet<TableIndex>();

        // This yields (Width + 1) * (Height + 1) cells. A window with Width 10 and Height 20 gives
        // 11 * 21 = 231 entries.
        for (int col = window.X; col <= window.X + window.Width; col++)
        {
            for (int row = window.Y; row <= window.Y + window.Height; row++)
                cells.Add(new TableIndex(row, col));
        }

        return cells;
    }

    private TabularCellRegion AddTo(TableIndex tableIndex)
    {
        // Adding an index that is already present returns the same instance and allocates nothing.
        if (_requested is not null && _requested.Contains(tableIndex))
            return this;

        // The pattern always matches, so this always copies the current cells and adds the new
        // index. A default region produces a one-cell set.
        return new TabularCellRegion((_requested ?? Enumerable.Empty<TableIndex>()) is var orig ? new HashSet<TableIndex>(orig) { tableIndex } : new HashSet<TableIndex>());
    }

    private TabularCellRegion RemoveFrom(TableIndex tableIndex)
    {
        // An index that is not present leaves the region as it is. A default region falls through
        // and becomes a non-null empty region.
        if (_requested is not null && !_requested.Contains(tableIndex))
            return this;

        var set = _requested ?? Enumerable.Empty<TableIndex>();
        // The set is copied before removal, so the source region keeps its cells.
        var orig = new HashSet<TableIndex>(set);
        orig.Remove(tableIndex);

        return new TabularCellRegion(orig);
    }

    #endregion Internal Use

    #endregion Statics
}
