using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls.Tables.View;
using DragDropKeyStates = System.Windows.DragDropKeyStates;


namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>Provides for an interface to a type that handles drag drop for the tables in this assembly.</summary>
	public interface IDragDropHandler
    {
		/// <overloads>
		/// Determines whether the user can drag selected data (a set of rows).
		/// </overloads>
		/// <summary>Determines whether the user can drag selected data (a set of rows).</summary>
		/// <param name="selectedRowRanges">The rows that the user has selected.</param>
		/// <returns>Returns true if drag is allowed; otherwise, returns false.</returns>
		/// <remarks>Override this method to disallow selections for certain rows, such as child rows.</remarks>
		bool CanDrag(IEnumerable<DataRowRange> selectedRowRanges);

		/// <summary>Called after CanDrop returns true.</summary>
		void OnDrag();

		/// <summary>Returns true if the user can drop the current drag data on the given cell.</summary>
		/// <param name="dragData">The data being dragged.</param>
		/// <param name="cell">The cell that is the current target for a drop by the user.</param>
		/// <param name="mousePointRelativeToCell">Position relative to <see cref="ICell.Bounds"/> of the cell under the pointer.</param>
		/// <returns>Returns true if a drop on the given cell is allowed; otherwise, returns false.</returns>
		/// <remarks>Override this method to disallow drops under certain conditions on certain rows or columns.</remarks>
		DropResult CanDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell);

		/// <summary>Called after CanDrop returns true.</summary>
		/// <param name="dragData">The data being dragged.</param>
		/// <param name="cell">The cell under the mouse.</param>
		/// <param name="mousePointRelativeToCell">Position relative to <see cref="ICell.Bounds"/> of the cell under the pointer.</param>
		/// <param name="keyStates">The keyboard states at the time of the drop operation.</param>
		void OnDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell, DragDropKeyStates keyStates);

		/// <summary>Returns true if the user can drop the current drag data in the header area.</summary>
		/// <remarks>Override this method to disallow drops on the header.</remarks>
		/// <param name="dragData">The data being dragged.</param>
		bool CanDropOnHeader(IDataObject dragData);

		/// <summary>Called after CanDropOnHeader returns true.</summary>
		/// <param name="dragData">The data being dragged.</param>
		/// <param name="keyStates">The keyboard states at the time of the drop operation.</param>
		void OnDropOnHeader(IDataObject dragData, DragDropKeyStates keyStates);

		/// <summary>Returns true if the user can drop the current drag data in the blank area.</summary>
		/// <remarks>Override this method to disallow drops on the blank area below the grid's rows.</remarks>
		/// <param name="dragData">The data being dragged.</param>
		bool CanDropOnBlankArea(IDataObject dragData);

		/// <summary>Called after CanDropOnBlankArea returns true.</summary>
		/// <param name="dragData">The data being dragged.</param>
		/// <param name="keyStates">The keyboard states at the time of the drop operation.</param>
		void OnDropOnBlankArea(IDataObject dragData, DragDropKeyStates keyStates);

		/// <summary>Shows a tooltip.</summary>
		/// <param name="message">The message to show in the tooltip.</param>
		/// <param name="position">The position in the table at which to show the tooltip.</param>
		void ShowToolTip(string message, UIPosition position);

		/// <summary>
		/// Hides the tooltip.
		/// </summary>
		void HideToolTip();
    }
}
