using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>Provides an interface to a logical cell in a table.</summary>
    public interface ICell
    {
        /// <summary>Gets or sets the value of the cell.</summary>
        object Value { get; set; }

        /// <summary>Gets the column this cell is in.</summary>
        IDataColumn Column { get; }

        /// <summary>Gets the column descriptor for the column this cell is in.</summary>
        ColumnDescriptor ColumnDescriptor { get; }

        /// <summary>Returns the bounds of the cell.</summary>
        /// <remarks>This includes the area outside the visible part of the cell, so do not use this for positioning user
        /// interface elements.</remarks>
        Rect Bounds { get; }

        /// <summary>Returns the visible bounds of the cell.</summary>
        Rect VisibleBounds { get; }

        /// <summary>Returns the bounds of the whole row.</summary>
        /// <param name="includeFrozenColumns">Whether frozen columns should be included in the bounds.</param>
        /// <remarks>If <paramref name="includeFrozenColumns"/> is false, this is the row bounds as displayed
        /// in the scrolling area of the table.</remarks>
        Rect RowBounds(bool includeFrozenColumns);

        /// <summary>Gets whether the cell is selected.</summary>
        bool IsSelected { get; }

        /// <summary>Returns whether the cell is actually different than the proposed cell.</summary>
        /// <param name="otherCell">The cell to compare to.</param>
        bool IsDifferent(ICell otherCell);

        /// <summary>Returns a list of cells that contain the same value.</summary>
        IEnumerable<Rect> ActiveCells { get; }

        /// <summary>Gets the number of rows that should be editable for this cell.</summary>
        /// <remarks>This accounts for selection.</remarks>
        int EditableRowCount { get; }

        /// <summary>Gets the selected rows for the table of this cell.</summary>
        IEnumerable<DataRowRange> SelectedRowRanges { get; set; }

        /// <summary>Returns the DataViewer ItemsControl for the table that contains this cell.</summary>
        ItemsControl DataViewerItemsControl { get; }

        /// <summary>Gets whether this cell is editable.</summary>
        bool IsEditable { get; }

        /// <summary>Gets whether this cell has a popup.</summary>
        bool HasPopup { get; }

        /// <summary>Creates a popup for this cell.</summary>
        /// <param name="table">The SctGrid or SctScalableTable that is the owner of this cell.</param>
        /// <returns>The new popup.</returns>
        /// <remarks>Popups will be opened and closed via calls to methods on this interface.</remarks>
        ICellPopup CreatePopup(IScalableConfigurationTable table);

        /// <summary>Selects this cell and it's row.</summary>
        void SelectOnlyThisRow();

        /// <summary>Returns the index of the row that this cell is in.</summary>
        int LocalRowIndex { get; }

        /// <summary>Returns whether this cell is in a column header row.</summary>
        bool IsColumnHeader { get; }

        /// <summary>Gets the SCT group view model to which this cell belongs.</summary>
        SctGroupViewModel SctGroupViewModel { get; }

        /// <summary>Gets the available values for this cell.</summary>
        /// <remarks>This is used to determine if this cell should be edited inline.  If this has a list of values for this cell the the Data Viewer
        /// will edit this cell inline.</remarks>
        IEnumerable<object> AvailableValues { get; }

        /// <summary>Focuses this cells beneath the mouse.</summary>
        void Focus();

        /// <summary> Focuses the specified cell.</summary>
        void FocusAndMove(FocusNavigationDirection direction);

        /// <summary>Finds the group cell with matching column ViewModel and matching the provided row index.</summary>
        /// <param name="rowIndex">The index of the row in the table.</param>
        /// <param name="column">The column ViewModel.</param>
        /// <returns>The matching cell, or null if no cell is found.</returns>
        ICell FindCellInGroup(int rowIndex, IDataColumn column);

        /// <summary>Gets whether this cell should usuall be edited inline.</summary>
        /// <returns>Whether this cell is typically edited inline.</returns>
        bool IsInlineEditable();
    }

    /// <summary>Represents the popup for a cell.</summary>
    public interface ICellPopup
    {
        /// <summary>Starts editing the popup.</summary>
        void Edit();

        /// <summary>Cancels editing the popup.</summary>
        void Cancel();

        /// <summary>Gets the closed key for the popup.</summary>
        Key ClosedKey { get; }

        /// <summary>Gets/sets whether the popup is open.</summary>
        bool IsOpen { get; set; }

        /// <summary>Gets the table that owns this popup.</summary>
        IScalableConfigurationTable Table { get; }

        /// <summary>Gets whether the mouse is over the popup.</summary>
        bool IsMouseOver { get; }

        /// <summary>Event that is raised when the popup is closed.</summary>
        /// <remarks>SctScalableTable uses this to know when the active cell is no longer being edited.</remarks>
        event System.EventHandler Closed;
    }
}
