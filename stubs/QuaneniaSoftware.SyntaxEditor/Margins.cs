// Stand-in for the syntax editor's margin contracts (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348, whose margins implement them.
using System.Windows;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins {

	public enum EditorViewMarginPlacement {
		Left,
		ScrollableLeft,
		ScrollableRight,
		ScrollableTop,
		Right,
		Top,
		Bottom,
		Leading,
		Trailing,
	}

	public enum PrinterViewMarginPlacement {
		Left,
		Top,
		Right,
		Bottom,
	}

	/// <summary>A margin beside a view's text area.</summary>
	public interface IEditorViewMargin : IOrderable {
		EditorViewMarginPlacement Placement { get; }
		FrameworkElement VisualElement { get; }
	}

	/// <summary>A margin of a printed page.</summary>
	public interface IPrinterViewMargin : IOrderable {
		PrinterViewMarginPlacement Placement { get; }
		FrameworkElement VisualElement { get; }
	}
}
