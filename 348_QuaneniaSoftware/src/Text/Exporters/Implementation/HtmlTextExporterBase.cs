using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace QuaneniaSoftware.Text.Exporters.Implementation
{
    /// <summary>
    /// Represents an HTML text exporter.
    /// </summary>
    internal abstract class HtmlTextExporterBase : TextExporterBase, IHtmlTextExporter
    {
        #region AppendCssForHighlightingStyle

        /// <summary>
        /// Appends the CSS for a specific <see cref="IHighlightingStyle"/>.
        /// </summary>
        /// <param name="result">The <see cref="StringBuilder"/> to add the text to.</param>
        /// <param name="highlightingStyle">The <see cref="IHighlightingStyle"/> instance to apply CSS for.</param>
        private static void AppendCssForHighlightingStyle(StringBuilder result, IHighlightingStyle highlightingStyle)
        {
            // Background color
            var solidBackground = highlightingStyle.Background as System.Windows.Media.SolidColorBrush;
            // Fully transparent colors are skipped, and any other alpha is dropped. Only RGB is
            // written, so #80FF0000 becomes "#FF0000". Brushes that are not solid colors produce
            // no rule.
            if (solidBackground != null)
                if (solidBackground.Color.A > 0)
                    result.AppendFormat(CultureInfo.InvariantCulture, "background-color: #{0:X2}{1:X2}{2:X2}; ", 
                        solidBackground.Color.R, solidBackground.Color.G, solidBackground.Color.B);

            // Foreground color
            var solidForeground = highlightingStyle.Foreground as System.Windows.Media.SolidColorBrush;
            if (solidForeground != null)
                if (solidForeground.Color.A > 0)
                    result.AppendFormat(CultureInfo.InvariantCulture, "color: #{0:X2}{1:X2}{2:X2}; ",
                        solidForeground.Color.R, solidForeground.Color.G, solidForeground.Color.B);

            // Bold
            if (highlightingStyle.Bold == true)
                result.Append("font-weight: bold; ");

            // Italic
            if (highlightingStyle.Italic == true)
                result.Append("font-style: italic; ");

            // Underline style
            if ((highlightingStyle.UnderlineStyle != HighlightingStyleLineStyle.Default) && (highlightingStyle.UnderlineStyle != HighlightingStyleLineStyle.None))
            {
                // Only one text-decoration is written. Underline wins, so a style with both
                // underline and strikethrough shows only the underline. Default and None both
                // write nothing.
                result.Append("text-decoration: underline; ");
            }

            // Strikethrough style
            else if ((highlightingStyle.StrikethroughStyle != HighlightingStyleLineStyle.Default) && (highlightingStyle.StrikethroughStyle != HighlightingStyleLineStyle.None))
            {
                result.Append("text-decoration: line-through; ");
            }
        }

        #endregion

        #region AppendText
        
        /// <summary>
        /// Appends text to a specified <see cref="StringBuilder"/>.
        /// </summary>
        /// <param name="result">The <see cref="StringBuilder"/> to add the text to.</param>
        /// <param name="text">The text to append.</param>
        private static void AppendText(StringBuilder result, string text)
        {
            result.Append(HtmlContentProvider.EscapeXml(text, false));
        }

        #endregion

        #region ChangeClassification

        /// <summary>
        /// Changes the classification of the output.
        /// </summary>
        /// <param name="result">The <see cref="StringBuilder"/> to add the text to.</param>
        /// <param name="registry">The <see cref="IHighlightingStyleRegistry"/> to use for getting highlighting styles.</param>
        /// <param name="currentHighlightingStyle">The current <see cref="IHighlightingStyle"/>.</param>
        /// <param name="tag">The <see cref="IClassificationTag"/> that specifies the new highlighting.</param>
        /// <param name="classNames">A <see cref="Dictionary{TKey,TValue}"/> that maps from <see cref="IHighlightingStyle"/> instances to class name arrays.</param>
        /// <returns>A <see cref="IHighlightingStyle"/> representing the new highlighting.</returns>
        private static IHighlightingStyle ChangeClassification(StringBuilder result, IHighlightingStyleRegistry registry, IHighlightingStyle currentHighlightingStyle, IClassificationTag tag, Dictionary<IHighlightingStyle, string[]> classNames)
        {
            // Get the new HighlightingStyle based on the classification type
            var classificationType = tag?.ClassificationType;
            // A null tag or a missing classification type gives a null style, which closes any
            // open span so the following text is plain.
            var newHighlightingStyle = (classificationType != null ? registry.GetHighlightingStyle(tag, classificationType) : null);

            // Check if we need to change
            if (currentHighlightingStyle != newHighlightingStyle)
            {
                // Close the previous
                if ((currentHighlightingStyle != null) && (!currentHighlightingStyle.HasDefaultFormatting))
                    result.Append("</span>");

                // Open the new
                if ((newHighlightingStyle != null) && (!newHighlightingStyle.HasDefaultFormatting))
                {
                    // Handle a CSS class-based approach
                    if (classNames != null)
                    {
                        // classificationType is non-null here, because a non-null style is only
                        // produced when a classification type exists.
                        var classPair = EnsureStyle(classNames, classificationType.Key, newHighlightingStyle);
                        // When no class name can be made, null is returned as the current style so
                        // that no closing tag is written later for a span never opened.
                        if (classPair != null)
                        {
                            result.AppendFormat(CultureInfo.InvariantCulture, @"<span class=""{0}"">", classPair);
                        }
                        else
                            newHighlightingStyle = null;
                    }

                    // Handle a HTML-based approach
                    else
                    {
                        result.Append(@"<span style=""");
                        AppendCssForHighlightingStyle(result, newHighlightingStyle);
                        result.Append(@""">");
                    }
                }
            }

            // The caller must pass this back as the current style. At most one span is open at a
            // time, and spans are only opened and closed for styles without default formatting.
            return newHighlightingStyle;
        }

        #endregion

        #region EnsureStyle

        /// <summary>
        /// Ensures there is a style for a specified <see cref="IHighlightingStyle"/> instance.
        /// </summary>
        /// <param name="classNames">A <see cref="Dictionary{TKey,TValue}"/> that maps from <see cref="IHighlightingStyle"/> instances to class name arrays.</param>
        /// <param name="classificationTypeKey">The classification type key.</param>
        /// <param name="highlightingStyle">The <see cref="IHighlightingStyle"/> instance.</param>
        /// <returns>The style class name.</returns>
        private static string EnsureStyle(Dictionary<IHighlightingStyle, string[]> classNames, string classificationTypeKey, IHighlightingStyle highlightingStyle)
        {
            // A null or empty key yields null, and the caller then writes the text without a span.
            if (!string.IsNullOrEmpty(classificationTypeKey))
            {
                string[] existingNames;
                if (classNames.TryGetValue(highlightingStyle, out existingNames))
                    return existingNames[1];

                // Sanitize the key, replacing invalid chars with hex codes, but building an unescaped version
                var keyBuilder = new StringBuilder();
                var normalizedKeyBuilder = new StringBuilder();
                for (var i = 0; i < classificationTypeKey.Length; i++)
                {
                    var c = classificationTypeKey[i];
                    // Only ASCII letters, digits and '-' pass through unchanged, and every other
                    // character is escaped.
                    var isValid = ((c >= 'A') && (c <= 'Z')) || ((c >= 'a') && (c <= 'z')) || ((c >= '0') && (c <= '9')) || (c == '-');
                    if (isValid)
                    {
                        keyBuilder.Append(c);
                        normalizedKeyBuilder.Append(c);
                    }
                    else
                    {
                        // This is a CSS escape with a fixed six hex digits, so a following
                        // character cannot be read as part of it. For example, '.' (0x2E) becomes
                        // "\00002e".
                        keyBuilder.Append(@"\" + ((int)c).ToString(@"x6", CultureInfo.InvariantCulture));
                        // The same character becomes "&#x002e;" in the attribute, which decodes
                        // back to '.' and so matches the "\00002e" selector.
                        normalizedKeyBuilder.Append(@"&#x" + ((int)c).ToString(@"x4", CultureInfo.InvariantCulture) + @";");
                    }
                }

                // Index 0 holds the CSS-escaped name used in the style block, and index 1 holds
                // the entity-escaped name used in class attributes. A style seen again reuses
                // its first entry, so each style is written once.
                classNames[highlightingStyle] = new string[] { keyBuilder.ToString(), normalizedKeyBuilder.ToString() };

                return normalizedKeyBuilder.ToString();
            }

            return null;
        }

        #endregion

        #region Export

        /// <summary>
        /// Exports the source from a particular <see cref="ITextSnapshot"/>.
        /// </summary>
        /// <param name="snapshot">The <see cref="ITextSnapshot"/> to export the source contents from.</param>
        /// <param name="textRanges">A collection of <see cref="TextRange"/> structures that determines the content that should be exported.</param>
        /// <returns>A string containing the exported data.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="snapshot"/> is a null reference (Nothing in Visual Basic).</exception>
        /// <exception cref="ArgumentNullException"><paramref name="textRanges"/> is a null reference (Nothing in Visual Basic).</exception>
        public override string Export(ITextSnapshot snapshot, ICollection<TextRange> textRanges)
        {
            // Validate the parameters
            if (snapshot == null)
            {
                throw new ArgumentNullException(@"snapshot");
            }
            else if (textRanges == null)
            {
                throw new ArgumentNullException(@"textRanges");
            }
            else if (textRanges.Count == 0)
            {
                // An empty range list returns null rather than an empty string.
                return null;
            }

            // Determine the highlighting style registry to use
            var registry = this.HighlightingStyleRegistry ?? AmbientHighlightingStyleRegistry.Instance;

            var resultBuilder = new StringBuilder();

            var codeDocument = snapshot.Document as ICodeDocument;
            ITagger<ITokenTag> tagger = null; 
            // Styling is only available when the document is an ICodeDocument holding a token
            // tagger in its properties. Otherwise the text is exported plain.
            codeDocument?.Properties.TryGetValue(typeof(ITagger<ITokenTag>), out tagger);

            // The token tagger must also be a classification tagger, or every range is exported
            // unstyled.
            var classificationTagger = tagger as ITagger<IClassificationTag>;

            // If using CSS classes, track each unique IHighlightingStyle encountered
            var classNames = (this.UseCssClasses ? new Dictionary<IHighlightingStyle, string[]>() : null);

            foreach (var range in textRanges)
            {
                var normalizedRange = range.NormalizedTextRange;

                // Add new lines for blocks after the initial one
                if (resultBuilder.Length > 0)
                {
                    // Ranges are joined with a bare "\n". The line-terminator switch only rewrites
                    // "\r\n", so this separator is never changed.
                    AppendText(resultBuilder, "\n");
                }

                // Track all the classification tags
                IEnumerable<TagSnapshotRange<IClassificationTag>> classificationTags = null;
                if (classificationTagger != null)
                {
                    classificationTags = classificationTagger.GetTags(new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange(snapshot, normalizedRange)), null);
                }

                if (classificationTags != null)
                {
                    var lastOffset = normalizedRange.StartOffset;
                    IHighlightingStyle lastHighlightingStyle = null;
                    
                    foreach (var tagInfo in classificationTags)
                    {
                        // Tags may extend past the requested range, so any tag lying entirely
                        // outside it is skipped.
                        if ((tagInfo.SnapshotRange.EndOffset > normalizedRange.StartOffset) && (tagInfo.SnapshotRange.StartOffset < normalizedRange.EndOffset))
                        {
                            // Text between two tags is written plain, after closing the previous
                            // span.
                            if (lastOffset < tagInfo.SnapshotRange.StartOffset)
                            {
                                lastHighlightingStyle = ChangeClassification(resultBuilder, registry, lastHighlightingStyle, null, classNames);
                                AppendText(resultBuilder, snapshot.GetSubstring(new TextRange(lastOffset, tagInfo.SnapshotRange.StartOffset)));
                                lastOffset = tagInfo.SnapshotRange.StartOffset;
                            }

                            // Apply the special styling
                            lastHighlightingStyle = ChangeClassification(resultBuilder, registry, lastHighlightingStyle, tagInfo.Tag, classNames);

                            // In case the token doesn't fit in the selection nicely we should stop on the end of the selection
                            AppendText(resultBuilder, snapshot.GetSubstring(new TextRange(lastOffset, Math.Min(tagInfo.SnapshotRange.EndOffset, normalizedRange.EndOffset))));
                            // This can move past the range end when a tag overhangs it. The tail
                            // check below then appends nothing more.
                            lastOffset = tagInfo.SnapshotRange.EndOffset;
                        }
                    }

                    // The last span is closed before the range ends, so no span ever straddles the
                    // separator between ranges.
                    lastHighlightingStyle = ChangeClassification(resultBuilder, registry, lastHighlightingStyle, null, classNames);

                    if (lastOffset < normalizedRange.LastOffset)
                    {
                        AppendText(resultBuilder, snapshot.GetSubstring(new TextRange(lastOffset, normalizedRange.LastOffset)));
                    }
                }
                else
                {
                    // Without a tagger, the whole range is written as escaped plain text.
                    AppendText(resultBuilder, snapshot.GetSubstring(normalizedRange));
                }
            }

            // Output final content
            if (!this.IsFragment)
            {
                // The header is built separately and inserted at the front because the style block
                // can list classes only after every range has been processed.
                var headerText = new StringBuilder();

                headerText.Append(@"<html>" + "\r\n");
                headerText.Append("<head>\r\n");

                // Title
                if (!string.IsNullOrEmpty(this.Title))
                {
                    headerText.Append("<title>");
                    AppendText(headerText, this.Title);
                    headerText.Append("</title>\r\n");
                }

                // Styles
                if (this.UseCssClasses)
                {
                    headerText.Append("<style>\r\n");
                    // classNames is always non-null here, because it is created whenever
                    // UseCssClasses is true.
                    foreach (var pair in classNames)
                    {
                        // Selectors use the CSS-escaped form in index 0.
                        headerText.Append("\t\t." + pair.Value[0] + " { ");
                        AppendCssForHighlightingStyle(headerText, pair.Key);
                        headerText.Append("}\r\n");
                    }
                    headerText.Append("</style>\r\n");
                }

                headerText.Append("</head>\r\n");
                headerText.Append("<body>\r\n");
                headerText.Append(@"<pre>");

                // Indicate Quanenia Software products were used
                headerText.Append(
@"<!--

Code highlighting produced by Quanenia SyntaxEditor
http://www.syntax-highlighter.example/

-->");

                resultBuilder.Insert(0, headerText.ToString());

                resultBuilder.Append("</pre>\r\n");
                resultBuilder.Append("</body>\r\n");
                resultBuilder.Append("</html>\r\n");
            }

            var result = resultBuilder.ToString();

            // Convert result line terminators if needed
            switch (this.LineTerminator)
            {
                case LineTerminator.Cr:
                    // Only "\r\n" pairs are rewritten, covering both the header and footer and any
                    // found in the source text. Lone "\n" characters are left as they are.
                    return result.Replace("\r\n", "\r");

                case LineTerminator.CrLf:
                    return result;

                default:
                    // Lf and any other value both produce "\n".
                    return result.Replace("\r\n", "\n");
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets whether the output should be an HTML fragment.
        /// </summary>
        protected abstract bool IsFragment { get; }

        /// <summary>
        /// Gets the title of the text contained in the exported data.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets whether CSS classes should be used for formatting instead of configured HTML elements.
        /// </summary>
        protected abstract bool UseCssClasses { get; }

        #endregion
    }
}
