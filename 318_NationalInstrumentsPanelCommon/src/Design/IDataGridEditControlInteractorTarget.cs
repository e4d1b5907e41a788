using System;
using System.Collections.Generic;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// An editor built on a data grid of editable items (the selector's items, the pointer's text labels) that a
    /// <see cref="DataGridEditControlInteractor"/> drives from the keyboard.
    /// </summary>
    public interface IDataGridEditControlInteractorTarget
    {
        /// <summary>Gets the data grid of the editor.</summary>
        ShellDataGrid DataGrid { get; }

        /// <summary>Gets the editable items of the grid, in row order.</summary>
        IEnumerable<object> EditableItems { get; }

        /// <summary>Gets an item to edit after the last one (adding it when needed) and the column to start editing in.</summary>
        /// <returns>The item and the column's index.</returns>
        Tuple<object, int> GetEditableItem();
    }
}
