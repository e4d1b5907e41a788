/*
 * Exports a class-based HTML page in which the Keyword and Operator types share one
 * HighlightingStyle instance. WordTagger, stored in the document's properties under the token
 * tagger key, classifies "if" as Keyword and "and" as Operator. The page defines a single CSS
 * class for the shared style and uses it on both words, and the body ends with a closed pre.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Media;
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
    /// A class-based HTML page where two classification types share one highlighting style.
    /// </summary>
    public class SharedStyleExporterTests
    {
        private static readonly IClassificationType Keyword = new ClassificationType("Keyword");
        private static readonly IClassificationType Operator = new ClassificationType("Operator");

        /// <summary>Classifies "if" as a keyword and "and" as an operator.</summary>
        private sealed class WordTagger : ITagger<ITokenTag>, ITagger<IClassificationTag>
        {
            /// <summary>
            /// Tags never change, so the events ignore their handlers.
            /// </summary>
            public event System.EventHandler<TagsChangedEventArgs> TagsChanged { add { } remove { } }
            public event System.EventHandler Closed { add { } remove { } }

            /// <summary>
            /// No token tags are yielded; only the classification side supplies tags.
            /// </summary>
            IEnumerable<TagSnapshotRange<ITokenTag>> ITagger<ITokenTag>.GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
            {
                yield break;
            }

            public IEnumerable<TagSnapshotRange<IClassificationTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
            {
                var snapshot = snapshotRanges.Snapshot;
                // \b keeps words that merely contain "if" or "and" from matching, and "a" and "b"
                // stay unclassified.
                foreach (Match match in Regex.Matches(snapshot.Text, @"\b(if|and)\b"))
                    yield return new TagSnapshotRange<IClassificationTag>(new TextSnapshotRange(snapshot, match.Index, match.Index + match.Length), new ClassificationTag(match.Value == "if" ? Keyword : Operator));
            }
        }

        [Fact]
        public void TypesSharingAStyleUseOneDefinedClassAndThePreIsClosed()
        {
            var document = new CodeDocument("if a and b");
            document.Properties[typeof(ITagger<ITokenTag>)] = new WordTagger();
            // The style's key, "Keyword", becomes the class name for every type mapped to this
            // style.
            var style = new HighlightingStyle(Keyword.Key) { Foreground = new SolidColorBrush(Color.FromArgb(0xFF, 0x00, 0x00, 0xFF)) };
            var registry = new HighlightingStyleRegistry();
            registry[Keyword] = style;
            // The same style instance is registered under both types.
            registry[Operator] = style;
            var exporter = TextExporters.HtmlClassBased;
            exporter.HighlightingStyleRegistry = registry;

            string html = exporter.Export(document.CurrentSnapshot, new[] { document.CurrentSnapshot.TextRange });

            // There is only one class definition, for the shared style.
            Assert.Contains("\t\t.Keyword { color: #0000FF; }", html);
            // "and" is an Operator but carries the Keyword class, since the class name comes from
            // the style.
            Assert.Contains("<span class=\"Keyword\">if</span> a <span class=\"Keyword\">and</span> b", html);
            // The export ends with </pre>, </body> and </html>, each followed by CRLF.
            Assert.EndsWith("</pre>\r\n</body>\r\n</html>\r\n", html);
        }
    }
}
