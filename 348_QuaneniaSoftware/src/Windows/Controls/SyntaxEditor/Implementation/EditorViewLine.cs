using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	/// <summary>
	/// Represents a visual display line within an editor's view.
	/// </summary>
	internal class EditorViewLine: TextViewLine, IEditorViewLine
	{
		private TextViewLineVisibility					visibility;

		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> for which to create the line.</param>
		/// <param name="layout">The <see cref="TextViewLineLayout"/> associated the instance.</param>
		public EditorViewLine(IEditorView view, TextFormatting.TextViewLineLayout layout): base(view, layout) { }

		/// <summary>
		/// Sets the visibility of this line.
		/// </summary>
		/// <param name="value">A <see cref="TextViewLineVisibility"/>.</param>
		internal void SetVisibility(TextViewLineVisibility value) {
			// This only stores the value returned by Visibility and raises no notification of the
			// change.
			this.visibility = value;
		}

		#region IEditorViewLine Implementation
		
		/// <summary>
		/// Gets whether the character at the specified character index is a virtual character.
		/// </summary>
		/// <param name="characterIndex">The index of the character to test, relative to the start of the line.</param>
		/// <param name="lineTerminatorsAreVirtual">If <see langword="true"/>, line terminators are considered virtual characters.</param>
		/// <returns>
		/// <see langword="true"/> if the character is virtual; otherwise, <see langword="false"/>.  By default, line
		/// terminators are not considered to be virtual since they physically exist in the document.
		/// </returns>
		public bool IsVirtualCharacter(int characterIndex, bool lineTerminatorsAreVirtual) {
			// The cut-off is CharacterCount when line terminators count as real and CharacterCount
			// - 1 when they count as virtual. With CharacterCount 10, index 10 is real in the
			// first case and virtual in the second. Index 11 is virtual in both.
			return (characterIndex > this.CharacterCount - (lineTerminatorsAreVirtual ? 1 : 0));
		}

		/// <summary>
		/// Gets whether this line is virtual and does not exist in the document.
		/// </summary>
		/// <value><c>true</c> if the line is virtual; otherwise, <c>false</c>.</value>
		/// <remarks>A virtual line is a line appended to the end of a document that has a trailing line terminator.</remarks>
		public bool IsVirtualLine {
			// Lines of this type always report themselves as non-virtual.
			get { return false; }
		}

		/// <summary>
		/// Returns the index of the character closest to the specified horizontal location within the line.
		/// </summary>
		/// <param name="x">The horizontal location, in element coordinates.</param>
		/// <param name="algorithm">The <see cref="LocationToPositionAlgorithm"/> to use.</param>
		/// <returns>
		/// The index of the character closest to the specified horizontal location 
		/// within the line.  If the location is beyond the end of the line, the index value will be one character
		/// beyond the line bounds.  For example, if the line has 10 characters the index may be 11.
		/// </returns>
		public int LocationToCharacterIndex(double x, LocationToPositionAlgorithm algorithm) {
			return this.Layout.LocationToCharacterIndex(this.View, x, algorithm);
		}

		/// <summary>
		/// Returns the line-relative offset for the position closest to the specified horizontal location within the line.
		/// </summary>
		/// <param name="x">The horizontal location, in element coordinates.</param>
		/// <param name="algorithm">The <see cref="LocationToPositionAlgorithm"/> to use.</param>
		/// <returns>
		/// The line-relative offset for the position closest to the specified horizontal location within the line.
		/// If the location is beyond the end of the line, the offset value will be one character
		/// beyond the line bounds.  For example, if the line has 10 characters the offset may be 11.
		/// </returns>
		public int LocationToOffset(double x, LocationToPositionAlgorithm algorithm) {
			return this.Layout.LocationToOffset(this.View, x, algorithm);
		}

		/// <summary>
		/// Returns the position closest to the specified horizontal location within the line.
		/// </summary>
		/// <param name="x">The horizontal location, in element coordinates.</param>
		/// <param name="algorithm">The <see cref="LocationToPositionAlgorithm"/> to use.</param>
		/// <returns>
		/// The position closest to the specified horizontal location 
		/// within the line.  If the location is beyond the end of the line, the position will indicate 
		/// one character beyond the line bounds.  For example, if the line has 10 characters the offset may 
		/// be 11.
		/// </returns>
		public Text.TextPosition LocationToPosition(double x, LocationToPositionAlgorithm algorithm) {
			return this.LocationToPosition(x, algorithm, false);
		}

		/// <summary>
		/// Returns the position closest to the specified horizontal location within the line.
		/// </summary>
		/// <param name="x">The horizontal location, in element coordinates.</param>
		/// <param name="algorithm">The <see cref="LocationToPositionAlgorithm"/> to use.</param>
		/// <param name="forceVirtualSpace">Whether to force the position beyond the end-of-line if needed to acheive specified x-coordinate within line.<see langword="True"/> forces position beyond end-of-line even in word-wraped views if needed to achieve the specified x-coordinate. <see langword="False"/> uses default functionality for the provided <see cref="LocationToPositionAlgorithm"/>.</param>
		/// <returns>
		/// The position closest to the specified horizontal location 
		/// within the line.  If the location is beyond the end of the line, the position will indicate 
		/// one character beyond the line bounds.  For example, if the line has 10 characters the offset may 
		/// be 11.
		/// </returns>
		public Text.TextPosition LocationToPosition(double x, LocationToPositionAlgorithm algorithm, bool forceVirtualSpace) {
			return this.Layout.LocationToPosition(this.View, x, algorithm, forceVirtualSpace);
		}

		/// <summary>
		/// Gets the line after this one, or <see langword="null"/> if this is the last line in the collection.
		/// </summary>
		public IEditorViewLine NextLine {
			// A delta of +1 asks the view for the following line, and -1 for the preceding one.
			get { return this.View.GetViewLine((IEditorViewLine)this, 1); }
		}

		/// <summary>
		/// Gets the line before this one, or <see langword="null"/> if this is the first line in the collection.
		/// </summary>
		public IEditorViewLine PreviousLine {
			get { return this.View.GetViewLine((IEditorViewLine)this, -1); }
		}

		/// <summary>
		/// Gets or sets the tab stop level of this line.
		/// </summary>
		public int TabStopLevel {
			get {
				int tabSize = Math.Max(1, this.View.SyntaxEditor.Document.TabSize);
				// The tab size is clamped to at least 1 so a zero or negative setting cannot
				// divide by zero. Partial indents are truncated: an IndentAmount of 9 with a
				// TabSize of 4 gives level 2.
				return this.IndentAmount / tabSize;
			}
			set {
				// Negative levels are clamped to 0, so assigning any value below zero removes all
				// leading whitespace.
				int tabStopLevel = Math.Max(0, value);
				// Each level becomes TabSize spaces when tabs are auto-converted, otherwise one
				// tab. For example, level 3 with a TabSize of 4 gives 12 spaces or 3 tabs.
				string tabString = (this.View.SyntaxEditor.Document.AutoConvertTabsToSpaces ? new string(' ', this.View.SyntaxEditor.Document.TabSize * tabStopLevel) : new string('\t', tabStopLevel));
				// The edit is tagged as an auto-indent change and keeps the current selection, so
				// re-indenting does not move the user's selection.
				Text.ITextChange textChange = this.View.CurrentSnapshot.CreateTextChange(Text.TextChangeTypes.AutoIndent, new EditorViewTextChangeOptions(this.View) { RetainSelection=true });
				// Only the leading whitespace, from StartOffset up to FirstNonWhitespaceOffset, is
				// replaced. The rest of the line's text is left as it is.
				textChange.ReplaceText(new Text.TextRange(StartOffset, FirstNonWhitespaceOffset), tabString);
				textChange.Apply();
			}
		}

		/// <summary>
		/// Returns a <see cref="string"/> that represents the current object.
		/// </summary>
		/// <returns>
		/// A <see cref="string"/> that represents the current object.
		/// </returns>
		public override string ToString() {
			return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}[{1}]", "EditorViewLine", this.TextRange);
		}

		/// <summary>
		/// Gets the <see cref="IEditorView"/> for which this line was created.
		/// </summary>
		public IEditorView		View {
			// This is null whenever the base view is not an IEditorView, so members that
			// dereference View assume it is one.
			get { return this.ViewCore as IEditorView; }
		}

		#endregion //IEditorViewLine Implementation
		#region Base Class Overrides

		/// <summary>
		/// Gets the visibility of the line in the view.
		/// </summary>
		/// <value>The visibility of the line in the view.</value>
		public override TextViewLineVisibility Visibility {
			get { return this.visibility; }
		}
		
		#endregion //Base Class Overrides
	}
}
