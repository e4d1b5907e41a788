/*
 * Tags a matched delimiter for highlighting and reports which match edges apply.
 */
using QuaneniaSoftware.Text.Analysis;
namespace QuaneniaSoftware.Text.Tagging {
   public interface IDelimiterHighlightTag : ITag {
      StructureMatchEdges MatchEdges { get; }
   }
}
