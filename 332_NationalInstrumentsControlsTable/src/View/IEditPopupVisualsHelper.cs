using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.SCT.Resources;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Isolates related view functionality.
    /// </summary>
    [System.Obsolete("Override SctDataGridBehavior.CreateCellPopup() instead. (8/18/2016)", error: true)]
    public interface IEditPopupVisualsHelper
    {
        /// <summary>
        /// Gets the text brush color.
        /// </summary>
        Brush EditPopupTextColor { get; }

        /// <summary>
        /// Gets the brush used to create the dotted border around the edited cell.
        /// </summary>
        Brush EditPopupBorder { get; }

        /// <summary>
        /// Gets the  background color.
        /// </summary>
        Brush EditPopupBackground { get; }

        /// <summary>
        /// Gets the number of rows a string list begins scrolling at instead of expanding.
        /// </summary>
        int StringListScrollThreshold { get; }

        /// <summary>
        /// Creates a button for the edit popup.
        /// </summary>
        /// <param name="content">The content of the button.</param>
        /// <returns>A button instance.</returns>
        Button CreateEditPopupDialogButton(object content);

        /// <summary>
        /// Creates a radio button for the edit popup.
        /// </summary>
        /// <param name="content">The content of the radio button.</param>
        /// <returns>A radio button instance.</returns>
        RadioButton CreateEditPopupRadioButton(object content);

        /// <summary>
        /// Creates the edit popup control that is displayed when editing a cell.
        /// </summary>
        /// <param name="column">The <see cref="DataGridColumn"/> associated with the cell that was selected.</param>
        /// <param name="writeValue">A callback that writes a new value to the edit control.</param>
        /// <param name="readValue">A callback that when invoked, retrieves whatever value is found in the edit control.</param>
        /// <returns>A <see cref="FrameworkElement"/> that is used to edit a cell.</returns>
        FrameworkElement CreateEditPopupControl(IDataColumn column, out Action<object> writeValue, out Func<object> readValue);

        /// <summary>
        /// Creates a custom edit popup control that is displayed when editing a column header.
        /// </summary>
        /// <param name="column">The <see cref="IDataColumn"/> that is associated with the column being edited.</param>
        /// <param name="closePopup">A function to invoke that will close the column edit popup.</param>
        /// <returns>A <see cref="FrameworkElement"/> that is used to edit a column header.</returns>
        FrameworkElement CreateEditPopupColumnHeaderControl(IDataColumn column, Action closePopup);
    }
}
