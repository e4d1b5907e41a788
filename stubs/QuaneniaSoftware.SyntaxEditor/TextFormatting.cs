// Stand-in for the syntax editor's sequenced-run contract (a third party's library that no registry serves), compiled
// into the editor assembly with the tree's part 348, whose line layout runs implement it.
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {

	/// <summary>A run of a formatted line over a range of text.</summary>
	public interface ISequencedRun : ITextRangeProvider {
		/// <summary>The highlighting style the run's text is drawn with (null for the default).</summary>
		Highlighting.IHighlightingStyle Style { get; }
		/// <summary>The decorations (underlines, strikethroughs) of the run's text.</summary>
		System.Windows.TextDecorationCollection TextDecorations { get; }
	}
}
