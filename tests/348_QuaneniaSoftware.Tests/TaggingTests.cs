/*
 * Checks ParseErrorTagger and the bookmark indicators. A ParseResult assigned as a document's
 * parse data hands its ParseError values to the tagger. Each error gives a zero-based line and
 * character range, which becomes a squiggle over the matching offsets with the description as its
 * content. Assigning new parse data replaces the squiggles and raises TagsChanged. Bookmarks go
 * through an EditorDocument's IndicatorManager, which adds them to a line, finds them by line and
 * moves them with the text. A bookmark tagger kept in the document's properties returns them as
 * indicator tags.
 */
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Xunit;

namespace QuaneniaSoftware.Text.Tagging.Tests
{
    /// <summary>
    /// The editor's tagging helpers: parse errors become squiggle tags over the text they name (and again when the parse
    /// data changes), and bookmarks are indicator tags on lines that the document's indicator manager adds, finds by
    /// line and keeps on their line while text is inserted above.
    /// </summary>
    public class TaggingTests
    {
        private sealed class ParseError : IParseError
        {
            public ParseError(int startLine, int startCharacter, int endLine, int endCharacter, string description)
            {
                // Lines and characters count from zero, as the offset checks below show.
                PositionRange = new TextPositionRange(startLine, startCharacter, endLine, endCharacter);
                Description = description;
            }

            public IClassificationType ClassificationType { get { return null; } }
            public string Description { get; }
            public TextPositionRange PositionRange { get; }
        }

        /// <summary>
        /// Implements both interfaces, so once assigned as ParseData, its Errors are what the
        /// tagger reads.
        /// </summary>
        private sealed class ParseResult : IParseData, IParseErrorProvider
        {
            public ParseResult(params IParseError[] errors) { Errors = errors; }
            public IEnumerable<IParseError> Errors { get; }
            public ITextSnapshot Snapshot { get; set; }
        }

        private static List<TagSnapshotRange<ISquiggleTag>> AllTags(ParseErrorTagger tagger, ICodeDocument document)
        {
            // A single range covers the whole current snapshot, so every squiggle is returned.
            return tagger.GetTags(new NormalizedTextSnapshotRangeCollection(document.CurrentSnapshot.SnapshotRange), null).ToList();
        }

        [Fact]
        public void ParseErrorsBecomeSquigglesOverTheirTextWithTheirDescription()
        {
            var document = new CodeDocument("int a = ;\nfoo(\n");
            document.ParseData = new ParseResult(new ParseError(0, 8, 0, 9, "Expression expected"));
            // The tagger is created after the parse data is set, and the existing errors are
            // tagged right away.
            var tagger = new ParseErrorTagger(document);

            var tags = AllTags(tagger, document);

            var tag = Assert.Single(tags);
            Assert.Equal(new TextRange(8, 9), tag.SnapshotRange.TextRange);
            // The description reaches the tag as plain text content.
            Assert.Equal("Expression expected", ((PlainTextContentProvider)tag.Tag.ContentProvider).Text);
        }

        [Fact]
        public void ErrorsOutsideTheTextAreDroppedAndAnEndPastTheLineTakesItsTerminator()
        {
            var document = new CodeDocument("ab\ncd\n");
            // The tagger is created before any parse data is set, and the later assignment still
            // reaches it.
            var tagger = new ParseErrorTagger(document);

            document.ParseData = new ParseResult(
                new ParseError(-1, 0, 0, 1, "negative line"),
                new ParseError(0, 0, 5, 0, "past the last line"),
                new ParseError(0, 1, 0, 1, "empty inside the text"),
                new ParseError(1, 0, 1, 9, "past the line end"),
                new ParseError(2, 0, 2, 0, "empty at the end"));

            var ranges = AllTags(tagger, document).Select(t => t.SnapshotRange.TextRange).ToList();

            // Line 1 ends at offset 5; an end column past it takes in its line terminator (offset 6).
            Assert.Equal(new[] { new TextRange(3, 6), new TextRange(6, 6) }, ranges);
        }

        [Fact]
        public void NewParseDataReplacesTheSquiggles()
        {
            var document = new CodeDocument("abc def");
            document.ParseData = new ParseResult(new ParseError(0, 0, 0, 3, "first"));
            var tagger = new ParseErrorTagger(document);
            var raised = 0;
            tagger.TagsChanged += (s, e) => raised++;

            // Replacing the parse data drops the old squiggle and raises TagsChanged exactly once.
            document.ParseData = new ParseResult(new ParseError(0, 4, 0, 7, "second"));

            var tag = Assert.Single(AllTags(tagger, document));
            Assert.Equal(new TextRange(4, 7), tag.SnapshotRange.TextRange);
            Assert.Equal(1, raised);
        }

        [Fact]
        public void BookmarksAreFoundOnTheirLineAndStayThereWhenTextIsInsertedAbove()
        {
            var document = new EditorDocument("first\nsecond\nthird");
            var bookmarks = document.IndicatorManager.Bookmarks;

            var added = bookmarks.Add(document.CurrentSnapshot.Lines[1]);

            Assert.Same(added, Assert.Single(bookmarks.GetInstances(document.CurrentSnapshot.Lines[1])));
            Assert.Empty(bookmarks.GetInstances(document.CurrentSnapshot.Lines[0]));

            document.InsertText(TextChangeTypes.Typing, 0, "new\n");

            Assert.Same(added, Assert.Single(bookmarks.GetInstances(document.CurrentSnapshot.Lines[2])));
            Assert.Empty(bookmarks.GetInstances(document.CurrentSnapshot.Lines[1]));
        }

        [Fact]
        public void TheBookmarkTaggerGivesItsTagsAsIndicatorTagsAndRemovingClearsThem()
        {
            var document = new EditorDocument("a\nb\nc");
            var bookmarks = document.IndicatorManager.Bookmarks;
            var added = bookmarks.Add(document.CurrentSnapshot.Lines[2]);
            // The bookmark tagger is kept in the document's properties under its own type.
            var tagger = (ITagger<IIndicatorTag>)document.Properties[typeof(Windows.Controls.SyntaxEditor.Indicators.Implementation.BookmarkIndicatorTagger)];

            var indicator = Assert.Single(tagger.GetTags(new NormalizedTextSnapshotRangeCollection(document.CurrentSnapshot.SnapshotRange), null));
            Assert.Same(added.Tag, indicator.Tag);
            Assert.Equal(4, indicator.SnapshotRange.StartOffset);

            // Removal goes by tag. GetInstances with no line lists every bookmark, and none are
            // left.
            Assert.True(bookmarks.Remove(added.Tag));
            Assert.Empty(bookmarks.GetInstances());
        }
    }
}
