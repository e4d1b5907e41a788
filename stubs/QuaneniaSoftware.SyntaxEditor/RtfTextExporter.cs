// Stand-in for the syntax editor's RTF exporter (a third party's library that no registry serves), compiled into the
// editor assembly with the tree's part 348, whose exporter factory names it: the text of the ranges as RTF, with the
// foreground colours, bold and italic of the highlighting styles of the document's classified tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.Exporters.Implementation {

	internal class RtfTextExporter : TextExporterBase, IRtfTextExporter {

		public override string DataFormat { get { return DataFormats.Rtf; } }

		public override string Export(ITextSnapshot snapshot, ICollection<TextRange> textRanges) {
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");
			if (textRanges == null)
				throw new ArgumentNullException("textRanges");
			if (textRanges.Count == 0)
				return null;

			var registry = this.HighlightingStyleRegistry ?? AmbientHighlightingStyleRegistry.Instance;
			ITagger<ITokenTag> tagger = null;
			(snapshot.Document as ICodeDocument)?.Properties.TryGetValue(typeof(ITagger<ITokenTag>), out tagger);
			var classificationTagger = tagger as ITagger<IClassificationTag>;

			var colors = new List<Color>();
			var body = new StringBuilder();
			foreach (var range in textRanges.Select(r => r.NormalizedTextRange)) {
				if (body.Length > 0)
					body.Append("\\par\r\n");
				int offset = range.StartOffset;
				if (classificationTagger != null) {
					var tags = classificationTagger.GetTags(new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange(snapshot, range)), null)
						.Where(t => (t.SnapshotRange.EndOffset > range.StartOffset) && (t.SnapshotRange.StartOffset < range.EndOffset))
						.OrderBy(t => t.SnapshotRange.StartOffset);
					foreach (var tag in tags) {
						int start = Math.Max(offset, tag.SnapshotRange.StartOffset), end = Math.Min(range.EndOffset, tag.SnapshotRange.EndOffset);
						if (start >= end)
							continue;
						AppendText(body, snapshot.GetSubstring(new TextRange(offset, start)));
						var style = (tag.Tag?.ClassificationType != null) ? registry.GetHighlightingStyle(tag.Tag, tag.Tag.ClassificationType) : null;
						AppendStyled(body, snapshot.GetSubstring(new TextRange(start, end)), style, colors);
						offset = end;
					}
				}
				AppendText(body, snapshot.GetSubstring(new TextRange(offset, range.EndOffset)));
			}

			var result = new StringBuilder("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Consolas;}}");
			if (colors.Count > 0) {
				result.Append("{\\colortbl ;");
				foreach (var color in colors)
					result.AppendFormat(CultureInfo.InvariantCulture, "\\red{0}\\green{1}\\blue{2};", color.R, color.G, color.B);
				result.Append('}');
			}
			result.Append("\\f0 ").Append(body).Append('}');
			return result.ToString();
		}

		private static void AppendStyled(StringBuilder result, string text, IHighlightingStyle style, List<Color> colors) {
			var foreground = style?.Foreground as SolidColorBrush;
			bool bold = style?.Bold == true, italic = style?.Italic == true;
			if ((foreground == null) && !bold && !italic) {
				AppendText(result, text);
				return;
			}
			result.Append('{');
			if (foreground != null) {
				int index = colors.IndexOf(foreground.Color);
				if (index < 0) {
					colors.Add(foreground.Color);
					index = colors.Count - 1;
				}
				result.AppendFormat(CultureInfo.InvariantCulture, "\\cf{0}", index + 1);
			}
			if (bold)
				result.Append("\\b");
			if (italic)
				result.Append("\\i");
			result.Append(' ');
			AppendText(result, text);
			result.Append('}');
		}

		/// <summary>Escapes RTF's control characters, writes line breaks as paragraphs and other characters as Unicode.</summary>
		private static void AppendText(StringBuilder result, string text) {
			foreach (char c in text) {
				if ((c == '\\') || (c == '{') || (c == '}'))
					result.Append('\\').Append(c);
				else if (c == '\n')
					result.Append("\\par\r\n");
				else if (c == '\t')
					result.Append("\\tab ");
				else if (c > 127)
					result.AppendFormat(CultureInfo.InvariantCulture, "\\u{0}?", (short)c);
				else if (c != '\r')
					result.Append(c);
			}
		}
	}
}
