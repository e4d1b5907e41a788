using System.Windows;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Corresponds to the methods a table or data grid must have for all of the behaviors to work.
    /// </summary>
    public interface ITable
    {
        /// <summary>
        /// Displays the editable control, if supported.
        /// </summary>
        /// <param name="cell"> The cell to edit. </param>
        /// <returns> If the cell is editable, then the editor control; otherwise null. </returns>
        ICellPopup EditCell(ICell cell);

        /// <summary>
        /// Gets whether the active cell is in edit mode or not.
        /// </summary>
        bool CellPopupIsOpen { get; }

        /// <summary>
        /// Closes the cell popup, if it exists.
        /// </summary>
        void CloseCellPopup();

        /// <summary>
        /// Reads the pressed keys used for popup last of popup.
        /// </summary>
        string ReadPopupKeystrokes();

        /// <summary>
        /// Returns a UIElement upon which other UIElements can be placed as if they were
        /// inside the grid control. This is done to avoid the grid control trying to measure
        /// children that it isn't prepared to handle.
        /// </summary>
        UIElement PlacementTarget { get; }

        /// <summary>
        /// Calculates the horizontal and vertical scale of this table.
        /// </summary>
        /// <param name="scaleX"> The returned horizontal scale of the table. </param>
        /// <param name="scaleY"> The reutrned vertical scale of the table. </param>
        void CalculateScale(out double scaleX, out double scaleY);
    }
}
