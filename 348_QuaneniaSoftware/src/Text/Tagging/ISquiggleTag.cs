/*
 * Marks a range for a squiggle underline whose look comes from a classification type.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
namespace QuaneniaSoftware.Text.Tagging {
   public interface ISquiggleTag : ITag {
      IClassificationType ClassificationType { get; set; }
      IContentProvider ContentProvider { get; set; }
   }
}
