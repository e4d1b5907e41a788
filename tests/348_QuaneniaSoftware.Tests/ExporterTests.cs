/*
 * Exports snapshot ranges to HTML and checks the markup. ClassifiedSnapshot puts a KeywordTagger
 * into the document's properties; it classifies each whole word "if" and "else" with a type whose
 * key contains a dot. KeywordStyles maps that type to a blue bold style. The exporters come from
 * TextExporters: the inline fragment writes style attributes and no page wrapper, while the
 * class-based and inline page variants write a whole html page. Without a tagger or registry the
 * text comes out plain, only escaped.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Exporters;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using Xunit;

#pragma warning disable CS0618 // TextExporters is the editor's obsolete but public way to the exporters.

namespace QuaneniaSoftware.Text.Exporters.Tests
{
    /// <summary>
    /// The editor exports ranges of a document as HTML: classified tokens become styled spans (inline CSS or CSS classes
    /// with escaped class names), text is escaped, ranges are clipped and joined, and line terminators are converted.
    /// </summary>
    public class ExporterTests
    {
        /// <summary>
        /// The dot in this key has to be escaped wherever it becomes a CSS class name.
        /// </summary>
        private static readonly IClassificationType Keyword = new ClassificationType("Key.Word");

        /// <summary>A token tagger that classifies the words "if" and "else" as keywords.</summary>
        private sealed class KeywordTagger : ITagger<ITokenTag>, ITagger<IClassificationTag>
        {
            /// <summary>
            /// Tags never change, so the events need no handlers.
            /// </summary>
            public event System.EventHandler<TagsChangedEventArgs> TagsChanged { add { } remove { } }
            public event System.EventHandler Closed { add { } remove { } }

            /// <summary>
            /// No token tags are yielded; the words are classified only through the classification
            /// side.
            /// </summary>
            IEnumerable<TagSnapshotRange<ITokenTag>> ITagger<ITokenTag>.GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
            {
                yield break;
            }

            public IEnumerable<TagSnapshotRange<IClassificationTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
            {
                var snapshot = snapshotRanges.Snapshot;
                // Matches run over the whole snapshot text, whatever ranges were asked for. Tag
                // ranges end at Index + Length, exclusive.
                foreach (System.Text.RegularExpressions.Match match in System.Text.RegularExpressions.Regex.Matches(snapshot.Text, @"\b(if|else)\b"))
                    yield return new TagSnapshotRange<IClassificationTag>(new TextSnapshotRange(snapshot, match.Index, match.Index + match.Length), new ClassificationTag(Keyword));
            }
        }

        private static ITextSnapshot ClassifiedSnapshot(string text)
        {
            var document = new CodeDocument(text);
            // The tagger is stored under the token tagger key, and the exporter reaches the
            // classification tags through this same object.
            document.Properties[typeof(ITagger<ITokenTag>)] = new KeywordTagger();
            return document.CurrentSnapshot;
        }

        private static IHighlightingStyleRegistry KeywordStyles()
        {
            var registry = new HighlightingStyleRegistry();
            // Opaque blue is written as "color: #0000FF;", and Bold adds "font-weight: bold;".
            registry[Keyword] = new HighlightingStyle(Keyword.Key) { Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x00, 0x00, 0xFF)), Bold = true };
            return registry;
        }

        [Fact]
        public void InlineHtmlStylesTheClassifiedTokensAndEscapesTheRest()
        {
            var snapshot = ClassifiedSnapshot("if a<b & c\nelse d");
            var exporter = TextExporters.HtmlInlineFragment;
            exporter.HighlightingStyleRegistry = KeywordStyles();
            exporter.LineTerminator = LineTerminator.Lf;

            string html = exporter.Export(snapshot, new[] { snapshot.TextRange });

            // '<' and '&' are escaped, and each style property ends with "; ".
            Assert.Contains("<span style=\"color: #0000FF; font-weight: bold; \">if</span> a&lt;b &amp; c", html);
            Assert.Contains("<span style=\"color: #0000FF; font-weight: bold; \">else</span> d", html);
            Assert.DoesNotContain("<html>", html);
        }

        [Fact]
        public void RangesAreClippedToTheirTextAndJoinedByLineBreaks()
        {
            var snapshot = ClassifiedSnapshot("xx else yy");
            var exporter = TextExporters.HtmlInlineFragment;
            exporter.HighlightingStyleRegistry = KeywordStyles();

            // The second range starts inside the keyword: only its part of the token is written, still styled.
            string html = exporter.Export(snapshot, new[] { new TextRange(0, 2), new TextRange(5, 10) });

            // The ranges give "xx" (0..2) and "se yy" (5..10), joined by a CRLF break.
            Assert.StartsWith("xx\r\n<span", html);
            // The keyword "else" covers 3..7; only its 5..7 part, "se", falls in the range, and it
            // keeps its span.
            Assert.Contains(">se</span> yy", html);
            // An empty range list gives null, not an empty string.
            Assert.Null(exporter.Export(snapshot, new TextRange[0]));
        }

        [Fact]
        public void ClassBasedHtmlDefinesEscapedClassesInAStyleBlockAndAWholePage()
        {
            var snapshot = ClassifiedSnapshot("if x");
            var exporter = TextExporters.HtmlClassBased;
            exporter.HighlightingStyleRegistry = KeywordStyles();
            // The '&' comes out as &amp; in the title.
            exporter.Title = "A & B";

            string html = exporter.Export(snapshot, new[] { snapshot.TextRange });

            Assert.StartsWith("<html>\r\n<head>\r\n<title>A &amp; B</title>\r\n<style>\r\n", html);
            // In the style block the dot is written as a CSS escape; in the class attribute it is
            // an HTML character reference.
            Assert.Contains("\t\t.Key\\00002eWord { color: #0000FF; font-weight: bold; }", html);
            Assert.Contains("<span class=\"Key&#x002e;Word\">if</span> x", html);
            Assert.EndsWith("</body>\r\n</html>\r\n", html);
        }

        [Fact]
        public void PageLineBreaksFollowTheLineTerminatorAndUnstyledDocumentsExportPlain()
        {
            var document = new CodeDocument("a\nb");
            var exporter = TextExporters.HtmlInline;
            // Cr applies to the page's own line breaks as well as to those in the text.
            exporter.LineTerminator = LineTerminator.Cr;

            string html = exporter.Export(document.CurrentSnapshot, new[] { document.CurrentSnapshot.TextRange });

            Assert.StartsWith("<html>\r<head>\r", html);
            // With no tagger and no style registry, the text comes out without spans.
            Assert.DoesNotContain("<span", html);
            Assert.Contains("a\rb", html);
        }
    }
}
