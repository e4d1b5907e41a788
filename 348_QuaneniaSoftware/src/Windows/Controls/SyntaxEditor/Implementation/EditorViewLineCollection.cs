using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// A collection of <see cref="IEditorViewLine"/> objects.
	/// </summary>
	internal class EditorViewLineCollection : ReadOnlyObservableCollection<IEditorViewLine>, IEditorViewLineCollection {

		// Fields
		private TextViewLineCollectionWrapper cachedWrapper;

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorViewLineCollection"/> class.
		/// </summary>
		/// <param name="list">The <see cref="ObservableCollection{T}"/> this collection wraps.</param>
		public EditorViewLineCollection(ObservableCollection<IEditorViewLine> list) : base(list) {
		}

		/// <summary>
		/// Returns a <see cref="ITextViewLineCollection"/> wrapper for this collection.
		/// </summary>
		/// <returns>A <see cref="ITextViewLineCollection"/> wrapper for this collection.</returns>
		public ITextViewLineCollection AsTextViewLines() {
			// A single wrapper is created lazily and reused. It reads this collection live, so it
			// stays current as items change.
			if (this.cachedWrapper == null)
				this.cachedWrapper = new TextViewLineCollectionWrapper(this);

			return this.cachedWrapper;
		}

		// FullyVisibleCount
		/// <summary>
		/// Indicates the number of fully visible lines contained within this collection.
		/// </summary>
		/// <value>The number of fully visible lines contained within this collection.</value>
		public int FullyVisibleCount { get; internal set; }

		// GetMaximumWidth
		/// <summary>
		/// Returns the maximum width of any line in this collection.
		/// </summary>
		/// <value>The maximum width of any line in this collection.</value>
		public double GetMaximumWidth() {
			// An empty collection returns 0.
			double result = 0;
			
			foreach (ITextViewLine line in this)
				result = Math.Max(result, line.Bounds.Width);

			return result;
		}
		
		// SnapshotRange
		/// <summary>
		/// Returns the <see cref="TextSnapshotRange"/> this collection refers to.
		/// </summary>
		/// <value>The <see cref="TextSnapshotRange"/> this collection refers to.</value>
		/// <remarks>
		/// If the collection is empty, <see cref="TextSnapshotRange.Deleted"/> is returned.
		/// </remarks>
		public TextSnapshotRange SnapshotRange {
			get {
				// The range runs from the first line's start to the last line's end, in the first
				// line's current snapshot, so the lines must be kept in offset order.
				if (this.Count == 0)
					return TextSnapshotRange.Deleted;
				else
					return new TextSnapshotRange(this.Items[0].View.CurrentSnapshot, this.Items[0].StartOffset, this.Items[this.Count - 1].EndOffset);
			}
		}

		/// <summary>
		/// A wrapper class for inheriting from <see cref="ITextViewLineCollection"/>
		/// </summary>
		private class TextViewLineCollectionWrapper : ITextViewLineCollection {

			// Fields
			private EditorViewLineCollection list;

			/// <summary>
			/// Initializes a new instance of the <see cref="EditorViewLineCollection.TextViewLineCollectionWrapper"/> class.
			/// </summary>
			/// <param name="list">The initial list of <see cref="IEditorViewLine"/> objects to initialize the collection with.</param>
			public TextViewLineCollectionWrapper(EditorViewLineCollection list) {
				this.list = list;
			}

			/// <summary>
			/// Returns an enumerator that iterates through the collection.
			/// </summary>
			/// <returns>An <see cref="IEnumerator"/> object that can be used to iterate through the collection.</returns>
			IEnumerator IEnumerable.GetEnumerator() {
				// This yields the same items as the generic enumerator, typed as IEditorViewLine.
				return this.list.GetEnumerator();
			}

			/// <summary>
			/// Returns a value indicating if the specified key exists.
			/// </summary>
			/// <param name="viewLine">A <see cref="ITextViewLine"/> reference.</param>
			/// <returns>
			/// <c>true</c> if the collection contains the specified <paramref name="viewLine"/>; otherwise, <c>false</c>.
			/// </returns>
			public bool Contains(ITextViewLine viewLine) {
				// This relies on IndexOf, so a line that is not an IEditorViewLine always gives
				// false.
				return (this.IndexOf(viewLine) != -1);
			}

			/// <summary>
			/// Returns the index of the specified key.
			/// </summary>
			/// <param name="viewLine">A <see cref="ITextViewLine"/> reference.</param>
			/// <returns>
			/// If found, the 0-based index of the specified <paramref name="viewLine"/>; otherwise, -1.
			/// </returns>
			public int IndexOf(ITextViewLine viewLine) {
				// Only IEditorViewLine items can be in the list, so any other line type returns -1
				// without searching.
				IEditorViewLine iEditorViewLine = viewLine as IEditorViewLine;
				if (iEditorViewLine == null)
					return -1;
				else
					return this.list.IndexOf(iEditorViewLine);
			}

			// Count
			/// <summary>
			/// Gets the number of items in this collection.
			/// </summary>
			/// <value>The number of items in this collection.</value>
			public int Count {
				// Count, SnapshotRange and the indexer all forward to the wrapped collection, so
				// they never hold a copy of it.
				get { return this.list.Count; }
			}

			/// <summary>
			/// Returns an enumerator that iterates through the collection.
			/// </summary>
			/// <returns>An <see cref="IEnumerator{T}"/> object that can be used to iterate through the collection.</returns>
			public IEnumerator<ITextViewLine> GetEnumerator() {
				// Because of yield, the items are read while enumerating, not when GetEnumerator
				// is called.
				for (int i = 0; i < this.list.Count; i++)
					yield return this.list[i];
			}

			// SnapshotRange
			/// <summary>
			/// Returns the <see cref="TextSnapshotRange"/> this collection refers to.
			/// </summary>
			/// <value>The <see cref="TextSnapshotRange"/> this collection refers to.</value>
			/// <remarks>
			/// If the collection is empty, <see cref="TextSnapshotRange.Deleted"/> is returned.
			/// </remarks>
			public TextSnapshotRange SnapshotRange {
				get { return this.list.SnapshotRange; }
			}

			// Indexer (ITextViewLine)
			/// <summary>
			/// Gets the item at the specified index.
			/// </summary>
			/// <value>The <see cref="ITextViewLine"/> reference at the specified index.</value>
			public ITextViewLine this[int index] {
				// An index outside 0 to Count - 1 throws ArgumentOutOfRangeException from the
				// wrapped collection.
				get { return this.list[index]; }
			}
		}
	}
}
