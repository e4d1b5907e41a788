using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace QuaneniaSoftware.Text.Exporters.Implementation
{
    /// <summary>
    /// Represents an HTML clipboard exporter.  Note that this type may change it future versions.
    /// </summary>
    internal class HtmlClipboardTextExporter : HtmlInlineFragmentTextExporter
    {
        #region Properties

        /// <summary>
        /// Gets a value representing the data format the exporter is capable of exporting.
        /// </summary>
        /// <value>The default value is the <see cref="System.Windows.DataFormats.Html"/> value.</value>
        public override string DataFormat
        {
            get { return System.Windows.DataFormats.Html; }
        }

        #endregion

        #region Export

        /// <summary>
        /// Exports the source from a particular <see cref="ITextSnapshot"/>.
        /// </summary>
        /// <param name="snapshot">The <see cref="ITextSnapshot"/> to export the source contents from.</param>
        /// <param name="textRanges">A collection of <see cref="TextRange"/> structures that determines the content that should be exported.</param>
        /// <returns>A string containing the exported data.</returns>
        public override string Export(ITextSnapshot snapshot, ICollection<TextRange> textRanges)
        {
            // Build a fake HTML document to appease oddly-formed HTML clipboard readers
            // Actual format for HTML clipboard data can be found at http://msdn.microsoft.com/en-us/library/aa767917.aspx

            string description =
@"Version:1.0
StartHTML:<<<<<<<1
EndHTML:<<<<<<<2
StartFragment:<<<<<<<3
EndFragment:<<<<<<<4
StartSelection:<<<<<<<3
EndSelection:<<<<<<<3
";
            // This title is fixed, and the Title property has no effect on clipboard output.
            string title = "SyntaxEditor Code Snippet";

            string htmlStart =
@"<!DOCTYPE HTML PUBLIC ""-//W3C//DTD HTML 4.0 Transitional//EN"">
<HTML><HEAD><TITLE>" + title + @"</TITLE></HEAD><BODY><!--StartFragment-->";

            string htmlEnd = @"<!--EndFragment--></BODY></HTML>";

            // When the base returns null for an empty range list, string.Format writes an empty
            // "<pre></pre>".
            string htmlValue = string.Format(CultureInfo.InvariantCulture, @"<pre>{0}</pre>", base.Export(snapshot, textRanges));

            var builder = new StringBuilder();

            builder.Append(description);
            // Each offset counts builder characters from the very start, including the description
            // header itself.
            var startHtmlIndex = builder.Length;

            builder.Append(htmlStart);
            var startFragmentIndex = builder.Length;

            builder.Append(htmlValue);
            var endFragmentIndex = builder.Length;

            builder.Append(htmlEnd);
            var endHtmlIndex = builder.Length;

            // Each placeholder is eight characters and is replaced by an eight-digit number, so
            // the lengths and every measured offset stay unchanged. Offsets are only correct while
            // each fits in eight digits. Replace changes every occurrence, so StartSelection and
            // EndSelection both receive the fragment start.
            builder.Replace("<<<<<<<1", string.Format(CultureInfo.InvariantCulture, "{0:D8}", startHtmlIndex));
            builder.Replace("<<<<<<<2", string.Format(CultureInfo.InvariantCulture, "{0:D8}", endHtmlIndex));
            builder.Replace("<<<<<<<3", string.Format(CultureInfo.InvariantCulture, "{0:D8}", startFragmentIndex));
            builder.Replace("<<<<<<<4", string.Format(CultureInfo.InvariantCulture, "{0:D8}", endFragmentIndex));

            return builder.ToString();
        }

        #endregion
    }
}
