// Stand-in for the syntax editor's sequenced-run contract (a third party's library that no registry serves), compiled
// into the editor assembly with the tree's part 348, whose line layout runs implement it.
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {

	/// <summary>A run of a formatted line over a range of text.</summary>
	public interface ISequencedRun : ITextRangeProvider {
	}
}
