using System;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// Represents a saved state of the current text selection.
	/// </summary>
	internal class EditorViewSelectionState : IEditorViewSelectionState {

		// Fields
		private int endOffsetVirtualCharDisplacement;
		private int endOffsetVirtualLineDisplacement;
		private SelectionModes mode;
		private ITextSnapshot snapshot;
		private int startOffsetVirtualCharDisplacement;
		private int startOffsetVirtualLineDisplacement;
		private TextRange textRange;
		private TextRangeTrackingModes trackingModes;
		private IEditorView view;

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorViewSelectionState"/> class.
		/// </summary>
		/// <param name="view">The current <see cref="IEditorView"/>.</param>
		/// <param name="textRange">The <see cref="TextRange"/> of the saved selection.</param>
		/// <param name="startOffsetVirtualLineDisplacement">The displacement of the virtual starting line.</param>
		/// <param name="startOffsetVirtualCharDisplacement">The displacement of the virtual starting character.</param>
		/// <param name="endOffsetVirtualLineDisplacement">The displacement of the virtual ending line.</param>
		/// <param name="endOffsetVirtualCharDisplacement">The displacement of the virtual ending character.</param>
		/// <param name="mode">The <see cref="SelectionModes"/> of the saved selection.</param>
		/// <param name="snapshot">The <see cref="ITextSnapshot"/> the <paramref name="textRange"/> applies to.</param>
		/// <param name="trackingModes">The <see cref="TextRangeTrackingModes"/> of the saved selection.</param>
		/// <exception cref="ArgumentNullException">
		/// The value of <paramref name="view"/> is a null reference (<c>Nothing</c> in Visual Basic).
		/// </exception>
		internal EditorViewSelectionState(IEditorView view, TextRange textRange, int startOffsetVirtualLineDisplacement, int startOffsetVirtualCharDisplacement, int endOffsetVirtualLineDisplacement, int endOffsetVirtualCharDisplacement, SelectionModes mode, ITextSnapshot snapshot, TextRangeTrackingModes trackingModes) {
			// Argument validation
			if (view == null) throw new ArgumentNullException(nameof(view));

			this.view = view;
			this.textRange = textRange;
			this.startOffsetVirtualLineDisplacement = startOffsetVirtualLineDisplacement;
			this.startOffsetVirtualCharDisplacement = startOffsetVirtualCharDisplacement;
			this.endOffsetVirtualLineDisplacement = endOffsetVirtualLineDisplacement;
			this.endOffsetVirtualCharDisplacement = endOffsetVirtualCharDisplacement;
			this.mode = mode;
			// A null snapshot falls back to the snapshot current at construction, so textRange is
			// read against that snapshot.
			this.snapshot = snapshot ?? view.CurrentSnapshot;
			this.trackingModes = trackingModes;
		}

		/// <summary>
		/// Restores the saved selection state on the <see cref="IEditorView"/> associated with the current <see cref="IEditorViewSelectionState"/>.
		/// </summary>
		public void Restore() {
			// This overload never collapses columns.
			this.Restore(false);
		}

		/// <summary>
		/// Restores the saved selection state on the <see cref="IEditorView"/> associated with the current <see cref="IEditorViewSelectionState"/>.
		/// </summary>
		/// <param name="collapseColumns">A value indicating whether to first collapse columns before restoring the selection.</param>
		public void Restore(bool collapseColumns) {
			ITextSnapshot currentSnapshot = this.view.CurrentSnapshot;
			// Offsets from one document mean nothing in another, so if the view now shows a
			// different document, the selection is left untouched.
			if (this.snapshot.Document != currentSnapshot.Document) {
				// Document has changed so we don't know how to restore
				return;
			} else {
				// This maps the saved range through the edits made since it was saved. The
				// tracking modes decide how each edge moves when text is inserted at it.
				TextSnapshotRange snapshotRange = new TextSnapshotRange(this.snapshot, this.textRange).TranslateTo(currentSnapshot, this.trackingModes);
				// The saved displacements are added after translation. For example, an end at line
				// 4, character 10 with displacements 0 and 3 becomes line 4, character 13.
				TextPosition postionTo = new TextPosition(snapshotRange.EndPosition.Line + this.endOffsetVirtualLineDisplacement, snapshotRange.EndPosition.Character + this.endOffsetVirtualCharDisplacement);
				TextPosition positionFrom;
				// When collapsing a block selection, the anchor moves from the end position
				// straight up or down to the start line, which leaves a zero-width column. Other
				// modes collapse to an empty selection at the end position.
				if (collapseColumns) {
					if (this.mode == SelectionModes.Block)
						positionFrom = this.view.PositionFinder.GetPositionForLineDelta(postionTo, snapshotRange.StartPosition.Line - postionTo.Line, false, true);
					else
						positionFrom = postionTo;
				} else
					positionFrom = new TextPosition(snapshotRange.StartPosition.Line + this.startOffsetVirtualLineDisplacement, snapshotRange.StartPosition.Character + this.startOffsetVirtualCharDisplacement);

				// positionFrom comes first, so the restored selection keeps the saved start-to-end
				// direction.
				this.view.Selection.SelectRange(positionFrom, postionTo, this.mode);
			}
		}

	}
}
