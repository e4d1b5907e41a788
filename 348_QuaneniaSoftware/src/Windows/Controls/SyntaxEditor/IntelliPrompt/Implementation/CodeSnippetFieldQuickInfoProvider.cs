using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

  /// <summary>
  /// Provides quick info for code snippet fields.
  /// </summary>
  public class CodeSnippetFieldQuickInfoProvider : QuickInfoProviderBase {

    /// <summary>
    /// Initializes a new instance of the <see cref="CodeSnippetFieldQuickInfoProvider"/> class.
    /// </summary>
    public CodeSnippetFieldQuickInfoProvider()
      : base("CodeSnippetField") {
    }

    /// <summary>
    /// Returns a set of <see cref="Type" />s that can be used as <i>context</i> parameter data to the <see cref="RequestSession" /> method.
    /// </summary>
    protected override IEnumerable<Type> ContextTypes {
      get {
        // GetContext only produces CodeSnippetFieldTagContext instances, and this is the context
        // type declared for sessions.
        return new Type[] { typeof(CodeSnippetFieldTagContext) };
      }
    }

    /// <summary>
    /// Gets the current session context.
    /// </summary>
    /// <param name="view">The <see cref="IEditorView" /> associated with the session.</param>
    /// <param name="offset">The offset at which to retrieve context; use -1 to indicate the current offset within <i>view</i>.</param>
    /// <returns>A session context.</returns>
    public override object GetContext(IEditorView view, int offset) {
      if (view != null) {
        // The aggregator is disposed when the using block ends, including on the early return from
        // inside the loop.
        using (ITagAggregator<CodeSnippetFieldTag> tagAggregator = view.CreateTagAggregator<CodeSnippetFieldTag>()) {
          IEnumerable<TagSnapshotRange<CodeSnippetFieldTag>> tagRanges = tagAggregator.GetTags(new TextSnapshotRange[] { new TextSnapshotRange(view.CurrentSnapshot, offset) });
          foreach (TagSnapshotRange<CodeSnippetFieldTag> tagRange in tagRanges) {
            // Tags with no declaration or an empty tooltip are skipped, since they have no tip to
            // show.
            if ((tagRange != null) && (tagRange.Tag != null) && (tagRange.Tag.Declaration != null) && (!String.IsNullOrEmpty(tagRange.Tag.Declaration.ToolTip))) {
              // A tag is accepted when its range contains the offset, or when the range is
              // zero-length and starts at the end of the snapshot. This lets an empty field at the
              // end of the document still show its tip.
              if ((!tagRange.SnapshotRange.Contains(offset)) && ((!tagRange.SnapshotRange.IsZeroLength) || (tagRange.SnapshotRange.StartOffset != tagRange.SnapshotRange.Snapshot.Length)))
                continue;
              // The first tag that qualifies wins, and any later tags at the same offset are
              // ignored.
              return new CodeSnippetFieldTagContext() { TagRange = tagRange };
            }
          }
          return null;
        }
      }
      return null;
    }
    
    /// <summary>
    /// Requests a session be made available and, if so, initializes and returns it using the specified parameters.
    /// </summary>
    /// <param name="view">The <see cref="IEditorView" /> associated with the session.</param>
    /// <param name="context">A custom data value that is optionally associated with the session.</param>
    /// <returns>Whether a session was initialized and made available.</returns>
    protected override bool RequestSession(IEditorView view, object context) {
      if (view != null) {
        QuickInfoSession session = new QuickInfoSession();
        session.Context = context;

        CodeSnippetFieldTagContext tagContext = context as CodeSnippetFieldTagContext;
        if (tagContext != null) {
          // The tooltip is read again here, so a tooltip that has become null since GetContext
          // opens no session.
          session.Content = tagContext.TagRange.Tag.Declaration.ToolTip;
          if (session.Content != null) {
            // The tag range may belong to an older snapshot, so it is translated to the current
            // snapshot to place the tip over the field's present text.
            session.Open(view, (TextRange)tagContext.TagRange.SnapshotRange.TranslateTo(view.CurrentSnapshot, TextRangeTrackingModes.Default));
            return true;
          }
        }
      }
      return false;
    }

    /// <summary>
    /// This type carries the matched tag range from GetContext to RequestSession.
    /// </summary>
    private class CodeSnippetFieldTagContext {

      /// <summary>
      /// Determines whether a specified object is equal to the current object.
      /// </summary>
      /// <param name="obj">The object to compare to the current object.</param>
      /// <returns>True if the specified object is equal to the current object; otherwise false.</returns>
      public override bool Equals(object obj) {
        CodeSnippetFieldTagContext otherContext = obj as CodeSnippetFieldTagContext;
        if (otherContext == null)
          return false;
        
        // Two contexts are equal when their tag ranges are equal, as decided by
        // TagSnapshotRange.Equals.
        return otherContext.TagRange.Equals(this.TagRange);
      }

      /// <summary>
      /// Returns the hash code for this instance.
      /// </summary>
      /// <returns>A 32-bit signed integer hash code.</returns>
      public override int GetHashCode() {
        // The hash comes from the same TagRange that Equals compares, keeping the two consistent.
        return this.TagRange.GetHashCode();
      }

      /// <summary>
      /// Gets or sets the code snippet field tag range.
      /// </summary>
      public TagSnapshotRange<CodeSnippetFieldTag> TagRange { get; set; }
    }
  }
}
