using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using DataObject = NationalInstruments.Core.DataObject;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragDropEffects = System.Windows.DragDropEffects;
using DragDropKeyStates = System.Windows.DragDropKeyStates;

namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>
	/// Default <see cref="IDragDropHandler"/> that does nothing.  Can be used by other handlers as a base
	/// class to inherit common behavior.
	/// </summary>
	public class DefaultDragDropHandler : IDragDropHandler
	{
        /// <summary>
        /// The behavior that hosts the table; it supplies the selected row ranges and the data
        /// viewer that starts the drag.
        /// </summary>
        protected SctDataViewerBehavior Owner { get; }

        /// <summary>
        /// Data viewer drag and drop handler representing default behaviour
        /// </summary>
        /// <param name="owner"></param>
        public DefaultDragDropHandler(SctDataViewerBehavior owner)
        {
            Owner = owner;
        }


        /// <summary>
        /// Perform action before dragged
        /// </summary>
        /// <param name="selectedRowRanges"></param>
        /// <returns></returns>
        public virtual bool CanDrag(IEnumerable<DataRowRange> selectedRowRanges)
		{
			return true;
		}

		/// <summary>
		/// Perform action when can drop onto a cell
		/// </summary>
		/// <param name="dragData"></param>
		/// <param name="cell"></param>
		/// <param name="mousePointRelativeToCell"></param>
		/// <returns></returns>
		public virtual DropResult CanDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell)
		{
            // A negative local row index means the cell is not in a data row, so nothing can be
            // dropped there. Any other cell accepts a drop onto the row itself, never above or
            // below it.
            return cell.LocalRowIndex < 0
		        ? DropResult.CanNotDrop
		        : new DropResult(DropPosition.DropOnRow, cell);
		}

        /// <summary>
        /// Perform action when can drop onto the table header
        /// </summary>
        /// <param name="dragData"></param>
        /// <returns></returns>
        public virtual bool CanDropOnHeader(IDataObject dragData)
		{
			// The header and the blank area refuse drops unless a derived handler overrides these
			// checks.
			return false;
		}

        /// <summary>
        /// Perform action when can drop onto a blank area
        /// </summary>
        /// <param name="dragData"></param>
        /// <returns></returns>
        public virtual bool CanDropOnBlankArea(IDataObject dragData)
		{
			return false;
		}

        protected virtual IDataObject CreateDragData()
        {
            // The payload is the current selection's row ranges, stored under
            // DragDropDataFormatString. GetDraggedRowIndicesFromDragData reads it back with the
            // same key, so both must use this string.
            return new DataObject(DragDropDataFormatString, Owner.SctViewModel.SelectedRowRanges);
        }

        /// <summary>
        /// Perform action when drag is initiated
        /// </summary>
        public virtual void OnDrag()
        {
            var dataObject = CreateDragData();

            // All effects are offered, so the handler that receives the drop decides what the drop
            // does.
            DragDrop.PlatformDoDragDrop(Owner.DataViewer, dataObject, DragDropEffects.All);
        }

        /// <summary>
        /// Perform action when drop onto a cell
        /// </summary>
        /// <param name="dragData"></param>
        /// <param name="cell"></param>
        /// <param name="mousePointRelativeToCell"></param>
        /// <param name="keyStates"></param>
        public virtual void OnDrop(IDataObject dragData, ICell cell, Point mousePointRelativeToCell,
			DragDropKeyStates keyStates)
		{
		}

		/// <summary>
		/// Perform action when drop onto table header
		/// </summary>
		/// <param name="dragData"></param>
		/// <param name="keyStates"></param>
		public virtual void OnDropOnHeader(IDataObject dragData, DragDropKeyStates keyStates)
		{
		}

        /// <summary>
        /// Perform action when dropped onto a blank area
        /// </summary>
        /// <param name="dragData"></param>
        /// <param name="keyStates"></param>
        public virtual void OnDropOnBlankArea(IDataObject dragData, DragDropKeyStates keyStates)
		{
		}

        /// <summary>
        /// Show tips during dropping
        /// </summary>
        /// <param name="message"></param>
        /// <param name="position"></param>
        public virtual void ShowToolTip(string message, UIPosition position)
		{
		}

        /// <summary>
        /// Hide the tips
        /// </summary>
        public virtual void HideToolTip()
		{
		}

        /// <summary>
        /// Get indices of rows dragged
        /// </summary>
        /// <param name="dragData"></param>
        /// <returns></returns>
        public IEnumerable<int> GetDraggedRowIndicesFromDragData(IDataObject dragData)
        {
            // Null drag data, a missing format or a payload that is not row ranges all give an
            // empty sequence rather than null.
            var dataRowRanges = dragData?.GetData(DragDropDataFormatString) as IEnumerable<DataRowRange> ?? Enumerable.Empty<DataRowRange>();
            return dataRowRanges?.Indices() ?? Enumerable.Empty<int>();
        }

		/// <summary>
		/// Whether mouse is in the top half of the cell
		/// </summary>
		/// <param name="cell"></param>
		/// <param name="mousePointRelativeToCell"></param>
		/// <returns></returns>
		protected bool MouseIsInTopHalf(ICell cell, Point mousePointRelativeToCell)
		{
			// The midpoint itself counts as the bottom half. For a cell 20 high, Y 9.9 is in the
			// top half and Y 10 is not.
			return mousePointRelativeToCell.Y < cell.Bounds.Height / 2;
        }

        /// <summary>
        /// When dragging data across windows the drag data will contain the selected row ranges.
        /// </summary>
        public static readonly string DragDropDataFormatString = "SctDragDropData";
    }
}
