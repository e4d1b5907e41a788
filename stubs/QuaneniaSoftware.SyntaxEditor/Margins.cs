// Stand-in for the syntax editor's margin contracts (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348, whose margins implement them.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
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

	/// <summary>The margins of a view, also found by key.</summary>
	public interface IEditorViewMarginCollection : IList<IEditorViewMargin> {
		IEditorViewMargin this[string key] { get; }
	}

	/// <summary>A list of view margins; a key names the first margin that has it (null when none does).</summary>
	public class EditorViewMarginCollection : Collection<IEditorViewMargin>, IEditorViewMarginCollection {
		public IEditorViewMargin this[string key] { get { return this.FirstOrDefault(m => m.Key == key); } }
	}

	/// <summary>Makes the margins of a view (null for none).</summary>
	public interface IEditorViewMarginFactory {
		IEditorViewMarginCollection CreateMargins(IEditorView view);
	}
}
