using System.Collections.Generic;
using System.Windows.Media;

namespace NationalInstruments.TextCode.Design
{
	/// <summary>
	/// Describes the visual preferences of the text code editor.
	/// </summary>
	public interface IEditorPreferences
	{
		/// <summary> Gets the editor background color.</summary>
		Brush EditorBackgroundColor { get; }

		/// <summary> Gets the editor foreground color.</summary>
		Brush EditorForegroundColor { get; }

		/// <summary> Gets the font used by the editor.</summary>
		FontFamily SelectedEditorFont { get; }

		/// <summary> Gets whether the editor font is monospaced.</summary>
		bool IsEditorFontMonospaced { get; }

		/// <summary> Gets the font size used by the editor.</summary>
		double SelectedEditorFontSize { get; }

		/// <summary> Gets the font used by dialogs.</summary>
		FontFamily SelectedDialogFont { get; }

		/// <summary> Gets the font size used by dialogs.</summary>
		double SelectedDialogFontSize { get; }

		/// <summary> Gets the tab size.</summary>
		int TabSize { get; }

		/// <summary> Gets the caret color.</summary>
		Brush CaretColor { get; }

		/// <summary> Gets the indicator margin background color.</summary>
		Brush IndicatorMarginBackgroundColor { get; }

		/// <summary> Gets the selection margin background color.</summary>
		Brush SelectionMarginBackgroundColor { get; }

		/// <summary> Gets the line number margin background color.</summary>
		Brush LineNumberMarginBackgroundColor { get; }

		/// <summary> Gets the line number margin foreground color.</summary>
		Brush LineNumberMarginForegroundColor { get; }

		/// <summary> Gets the outlining margin background color.</summary>
		Brush OutliningMarginBackgroundColor { get; }

		/// <summary> Gets the fill color of the current line.</summary>
		Brush CurrentLineFillColor { get; }

		/// <summary> Gets the border color of the current line.</summary>
		Brush CurrentLineBorderColor { get; }

		/// <summary> Gets the color of the column rule lines.</summary>
		Brush ColumnRuleLineColor { get; }

		/// <summary> Gets the color used to highlight all find results.</summary>
		Brush FindHighlightAllColor { get; }

		/// <summary> Gets the color of highlighted text.</summary>
		Brush HighlightedTextColor { get; }

		/// <summary> Gets the columns at which rule lines are drawn.</summary>
		ICollection<int> ColumnRuleLines { get; }

		/// <summary> Gets whether collapsible region highlighting is enabled.</summary>
		bool IsCollapsibleRegionHighlightingEnabled { get; }

		/// <summary> Gets whether the indicator margin is visible.</summary>
		bool IsIndicatorMarginVisible { get; }

		/// <summary> Gets whether the outlining margin is visible.</summary>
		bool IsOutliningMarginVisible { get; }

		/// <summary> Gets whether the selection margin is visible.</summary>
		bool IsSelectionMarginVisible { get; }

		/// <summary> Gets whether the editor can be split horizontally.</summary>
		bool CanSplitHorizontally { get; }

		/// <summary> Gets whether the editor can be split vertically.</summary>
		bool CanSplitVertically { get; }

		/// <summary> Gets whether the line number margin is visible.</summary>
		bool IsLineNumberMarginVisible { get; }

		/// <summary> Gets whether the current line is highlighted.</summary>
		bool IsCurrentLineHighlightActive { get; }

		/// <summary> Gets whether the current text is highlighted.</summary>
		bool IsCurrentTextHighlightActive { get; }

		/// <summary> Gets whether the current scope is highlighted.</summary>
		bool IsCurrentScopeHighlightActive { get; }

		/// <summary> Gets whether the ruler margin is visible.</summary>
		bool IsRulerMarginVisible { get; }
	}
}
