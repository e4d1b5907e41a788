// Stand-in for the syntax editor's custom cursors (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348, whose margins show them. The library's cursor images are not in the tree: each
// cursor is the system cursor nearest to it.
using System.Windows.Input;

namespace QuaneniaSoftware.Products.SyntaxEditor {

	public static class CustomCursors {
		/// <summary>The arrow shown over the margins left of the text (the system's arrow).</summary>
		public static Cursor ReverseArrow { get { return Cursors.Arrow; } }
	}
}
