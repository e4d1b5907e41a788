using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  
  /// <summary>
  /// Represents a tagger that generates <see cref="CodeSnippetFieldTag" />s.
  /// </summary>
  internal class CodeSnippetFieldTagger : CollectionTagger<CodeSnippetFieldTag>, ITagger<IClassificationTag> {

    /// <summary>
    /// Initializes a new instance of the <see cref="CodeSnippetFieldTagger" /> class.
    /// </summary>
    /// <param name="document">An <see cref="ICodeDocument" /> that maintains tag information.</param>
    public CodeSnippetFieldTagger(ICodeDocument document)
      : base("CodeSnippetFieldTagger", null, document, true) {
    }

    /// <summary>
    /// Returns the tags that have tag content range intersecting with the snapshot ranges specified.
    /// </summary>
    /// <param name="snapshotRanges">A normalized collection of <see cref="TextSnapshotRange" /> instances.</param>
    /// <param name="parameter">A value passed into the tag generation process that can be used to customize the tags returned.</param>
    /// <returns>
    /// An enumerable collection of <see cref="TagSnapshotRange" /> instances.
    /// </returns>
    IEnumerable<TagSnapshotRange<IClassificationTag>> ITagger<IClassificationTag>.GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter) {
      // Classification consumers see the same tags through this interface. Each tag is rewrapped
      // with its unchanged range, and tags are produced lazily as the result is enumerated.
      foreach (TagSnapshotRange<CodeSnippetFieldTag> tagRange in this.GetTags(snapshotRanges, parameter))
        yield return new TagSnapshotRange<IClassificationTag>(tagRange.SnapshotRange, tagRange.Tag);
    }

    /// <summary>
    /// Raises the <see cref="Tagger{TTag}.TagsChanged" /> event.
    /// </summary>
    /// <param name="e">A <see cref="TagsChangedEventArgs" /> that contains the event data.</param>
    public void RaiseTagsChanged(TagsChangedEventArgs e) {
      // Lets other code raise TagsChanged after it changes the tags this tagger holds.
      this.OnTagsChanged(e);
    }
  }
}
