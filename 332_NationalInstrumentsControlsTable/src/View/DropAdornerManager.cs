using System.Windows;
using System.Windows.Documents;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
	/// <summary>
	/// Helps DragDropSupport render drag drop information
	/// </summary>
	internal sealed class DropAdornerManager : RectsAdornerManager
	{
		/// <summary>
		/// This holds the latest result from the drag and drop handler. Each change asks the base
		/// to replace the adorner shown.
		/// </summary>
		private DropResult _dropResult;

		public DropAdornerManager(SctDataViewerBehavior behavior)
			: base(behavior)
		{
		}

		/// <summary>
		/// Update the drop result and refreshed the adorner
		/// </summary>
		/// <param name="dropResult"></param>
		public void Update(DropResult dropResult)
		{
			_dropResult = dropResult;
			ReplaceAdorner();
		}

		/// <summary>
		/// Clear the drop result and refreshed the adorner
		/// </summary>
		public void Clear()
		{
			// CanNotDrop makes CreateAdorner return null, so clearing leaves no drop indicator.
			_dropResult = DropResult.CanNotDrop;
			ReplaceAdorner();
		}

		protected override System.Windows.Documents.Adorner CreateAdorner()
		{
			// No adorner is drawn when dropping is refused or there is no target cell. The default
			// CanNotDrop has a null Cell.
			if (!_dropResult.CanDrop || _dropResult.Cell == null)
			{
				return null;
			}
			// RowBounds is given the tree index converted from the cell's local row index, not the
			// local index itself.
			int treeIndex = SctGroupViewModel.LocalToLocalTreebleIndex(_dropResult.Cell.LocalRowIndex);
			return new DropAdorner(DataViewer, RowBounds(treeIndex, true), _dropResult.DropPosition);
		}
	}

	/// <summary>
	/// Class used to positions a cell in the group and a position of
	/// where in the cell dragging is taking place
	/// </summary>
	public struct DropResult
	{
        /// <summary>
        /// Creates a result that can drop at the given position on the cell
        /// </summary>
        /// <param name="dropPosition"></param>
        /// <param name="cell"></param>
        public DropResult(DropPosition dropPosition, ICell cell)
		    : this()
		{
		    // This constructor is the only way to get CanDrop set to true.
		    CanDrop = true;
		    DropPosition = dropPosition;
		    Cell = cell;
		}

		/// <summary>
		/// Cannot drop
		/// </summary>
		public static readonly DropResult CanNotDrop = new DropResult();

		/// <summary>
		/// Can drop
		/// </summary>
		public bool CanDrop { get; }

		/// <summary>
		/// Position on cell that dragging should target
		/// </summary>
		public DropPosition DropPosition { get; }

		/// <summary>
		/// Cell to target dragging in group
		/// </summary>
		public ICell Cell { get; }

		/// <summary>
		/// NUnit test support
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(DropResult other)
		{
			// A null Cell matches only a null Cell. Otherwise the cells must not differ
			// according to IsDifferent.
			return CanDrop == other.CanDrop && DropPosition.Equals(other.DropPosition) && (Cell == null ? other.Cell == null : other.Cell != null && !Cell.IsDifferent(other.Cell));
		}

		/// <summary>
		/// NUnit test support
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(object obj)
		{
			// Any object that is not a DropResult compares unequal.
			return obj is DropResult && Equals((DropResult) obj);
		}

		/// <summary>
		/// NUnit test support
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static bool operator ==(DropResult left, DropResult right)
		{
			// This calls the static object.Equals, which boxes both values and uses the Equals
			// override above.
			return Equals(left, right);
		}

		/// <summary>
		/// NUnit test support
		/// </summary>
		/// <param name="left"></param>
		/// <param name="right"></param>
		/// <returns></returns>
		public static bool operator !=(DropResult left, DropResult right)
		{
			return !Equals(left, right);
		}

		/// <summary>
		/// NUnit test support
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// A null Cell contributes 0 to the hash.
			return HashCodeHelper.CombineHashCodes(HashCodeHelper.CombineHashCodes(CanDrop.GetHashCode(), DropPosition.GetHashCode()), Cell != null ? Cell.GetHashCode() : 0);
		}
	}
}
