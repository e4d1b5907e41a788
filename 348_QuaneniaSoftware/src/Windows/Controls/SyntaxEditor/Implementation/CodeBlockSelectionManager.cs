using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Text.Analysis;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
	/// <summary>
	/// Represents a manager for code block selection operations.
	/// </summary>
	class CodeBlockSelectionManager {

		/// <summary>
		/// Null whenever nothing is recorded; a non-null stack always holds at least one entry. The
		/// top entry is the selection from which the latest expansion started.
		/// </summary>
		private Stack<TextSnapshotRange> history;

		/// <summary>
		/// Returns the range of the code block that contains the specified range.
		/// </summary>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> to inspect.</param>
		/// <returns>
		/// A <see cref="TextSnapshotRange"/> value containing the code block range.
		/// </returns>
		private static TextSnapshotRange GetContainingCodeBlockSnapshotRange(TextSnapshotRange snapshotRange) {
			// TextSnapshotRange.Deleted is the "no block" result. It is returned for a deleted
			// range, a non-code document, a missing language or a missing block finder.
			if (!snapshotRange.IsDeleted) {
				var codeDocument = snapshotRange.Snapshot.Document as ICodeDocument;
				if (codeDocument != null) {
					if (codeDocument.Language != null) {

						ICodeBlockFinder blockFinder = codeDocument.Language.GetCodeBlockFinder();
						if (blockFinder != null) {
							return blockFinder.FindContaining(snapshotRange);
						}
					}
				}
			}
			return TextSnapshotRange.Deleted;
		}

		/// <summary>
		/// Pops the <see cref="TextSnapshotRange"/> for the next history restore operation off the stack.
		/// </summary>
		/// <returns>A <see cref="TextSnapshotRange"/> instance; otherwise, <see cref="TextSnapshotRange.Deleted"/> if the stack is empty.</returns>
		private TextSnapshotRange PopHistoryItem() {
			if (this.history != null) {
				var result = this.history.Pop();
				// Resetting to null once the stack empties keeps non-null meaning non-empty. That
				// is why Pop above never runs on an empty stack.
				if (this.history.Count == 0)
					this.ClearHistory();
				return result;
			}

			return TextSnapshotRange.Deleted;
		}

		/// <summary>
		/// Remembers the specified <see cref="TextSnapshotRange"/> in a stack for future selection restore operations.
		/// </summary>
		/// <param name="snapshotRange">An <see cref="TextSnapshotRange"/> that represents the last selection.</param>
		private void PushHistoryItem(TextSnapshotRange snapshotRange) {
			if (this.history == null)
				this.history = new Stack<TextSnapshotRange>();
			this.history.Push(snapshotRange);
		}

		/// <summary>
		/// Clears the history stack.
		/// </summary>
		public void ClearHistory() {
			this.history = null;
		}

		/// <summary>
		/// Returns the previous code block selection.
		/// </summary>
		/// <returns>
		/// A <see cref="TextSnapshotRange"/> object.
		/// </returns>
		public TextSnapshotRange Contract() {
			// Returns Deleted once every expansion has been undone.
			return this.PopHistoryItem();
		}

		/// <summary>
		/// Returns the code block <see cref="TextSnapshotRange"/>
		/// </summary>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> object from which to find the code block selection.</param>
		/// <returns>
		/// A <see cref="TextSnapshotRange"/> object.
		/// </returns>
		public TextSnapshotRange Expand(TextSnapshotRange snapshotRange) {
			var result = GetContainingCodeBlockSnapshotRange(snapshotRange);
			// A failed expansion pushes nothing, so Contract never returns to a selection that was
			// not actually expanded.
			if (result.IsDeleted)
				return result;

			// The range before expansion is pushed, not the result. For example, Expand(A) gives B
			// and Expand(B) gives C; then Contract returns B, then A, then Deleted.
			this.PushHistoryItem(snapshotRange);

			return result;
		}

	}

}
