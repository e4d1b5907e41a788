// Stand-in for the syntax editor's delimiter highlight tag (a third party's library that no registry serves), compiled
// into the editor assembly with the tree's part 348, whose delimiter highlight tagger creates it.
using QuaneniaSoftware.Text.Analysis;

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	/// <summary>Marks a matched delimiter and which edge of its structure it is.</summary>
	public class DelimiterHighlightTag : IDelimiterHighlightTag {
		public DelimiterHighlightTag(StructureMatchEdges matchEdges) { this.MatchEdges = matchEdges; }
		public StructureMatchEdges MatchEdges { get; }
	}
}
