/*
 * Jumps the caret to the structure matching the one at the caret, using the language's structure
 * matcher. The matcher returns an ordered result set in which one result is flagged as the source.
 * The caret moves to the first result after the source that has a navigation offset; if there is
 * none, it moves to the first such result before the source, wrapping around the set. CanExecute
 * requires a language with a matcher, and Execute checks again and does nothing if either is
 * missing.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Analysis.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveToMatchingBracketAction : EditActionBase
  {
    public override bool CanExecute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      IEditorDocument document = view.SyntaxEditor.Document;
      return document != null && document.Language != null && document.Language.GetStructureMatcher() != null;
    }

    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      IEditorDocument document = view.SyntaxEditor.Document;
      if (document == null || document.Language == null)
        return;
      IStructureMatcher structureMatcher = document.Language.GetStructureMatcher();
      if (structureMatcher == null)
        return;
      TextSnapshotOffset endSnapshotOffset = view.Selection.EndSnapshotOffset;
      // Matching starts at the selection's end offset, which is the caret, and the options mark
      // the call as a navigation request.
      IStructureMatchResultSet structureMatchResultSet = structureMatcher.Match(endSnapshotOffset, (IStructureMatchOptions) new StructureMatchOptions()
      {
        IsNavigationRequest = true
      });
      // Fewer than two results means there is no partner structure to move to.
      if (structureMatchResultSet == null || structureMatchResultSet.Results == null || structureMatchResultSet.Results.Count <= 1)
        return;
      // If no result is flagged as the source, sourceIndex stays -1. The forward scan then starts
      // at index 0 and the backward scan does not run.
      int sourceIndex = -1;
      for (int index = 0; index < structureMatchResultSet.Results.Count; ++index)
      {
        IStructureMatchResult result = structureMatchResultSet.Results[index];
        if (result != null && result.IsSource)
        {
          sourceIndex = index;
          break;
        }
      }
      // For example, with results A, B (source) and C, the caret moves to C. If C has no
      // navigation offset, the loop below moves it to A instead.
      for (int index = sourceIndex + 1; index < structureMatchResultSet.Results.Count; ++index)
      {
        IStructureMatchResult result = structureMatchResultSet.Results[index];
        if (result != null)
        {
          long? navigationSnapshotOffset = result.NavigationSnapshotOffset;
          if (navigationSnapshotOffset.HasValue)
          {
            navigationSnapshotOffset = result.NavigationSnapshotOffset;
            long num = navigationSnapshotOffset.Value;
            // The long navigation offset is narrowed to int for the selection's start offset, and
            // the return skips the wrap-around search.
            view.Selection.StartOffset = (int) num;
            return;
          }
        }
      }
      for (int index = 0; index < sourceIndex; ++index)
      {
        IStructureMatchResult result = structureMatchResultSet.Results[index];
        if (result != null)
        {
          long? navigationSnapshotOffset = result.NavigationSnapshotOffset;
          if (navigationSnapshotOffset.HasValue)
          {
            navigationSnapshotOffset = result.NavigationSnapshotOffset;
            long num = navigationSnapshotOffset.Value;
            view.Selection.StartOffset = (int) num;
            break;
          }
        }
      }
    }
  }
}
