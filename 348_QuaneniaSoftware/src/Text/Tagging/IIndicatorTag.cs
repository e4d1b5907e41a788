/*
 * Tags a range with an indicator that builds its own glyph for a view line inside given bounds,
 * and carries a content provider and a free-form tag.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System.Windows;
namespace QuaneniaSoftware.Text.Tagging {
   public interface IIndicatorTag : ITag {
      IContentProvider ContentProvider { get; set; }
      FrameworkElement CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds);
      object Tag { get; set; }
   }
}
