/*
 * The lines of a view as a list, with the count of fully visible lines, the widest line width and
 * the snapshot range they cover.
 */
using QuaneniaSoftware.Text;
using System.Collections.Generic;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface IEditorViewLineCollection : IList<IEditorViewLine> {
      int FullyVisibleCount { get; }
      double GetMaximumWidth();
      TextSnapshotRange SnapshotRange { get; }
   }
}
