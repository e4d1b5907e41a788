using System;

namespace QuaneniaSoftware.Text.Exporters
{
    /// <summary>Supplies implementations of the <see cref="ITextExporter"/> interface.</summary>
    [Obsolete("Use the newer TextExporterFactory class instead since it optionally allows for a custom IHighlightingStyleRegistry to be used.  TextExporters will be removed in the future.", false)]
    public static class TextExporters
    {
        /// <summary>Gets an exporter for HTML text that outputs using styles instead of HTML font elements.</summary>
        public static IHtmlTextExporter HtmlClassBased
        {
            get
            {
                // Each read builds a new exporter, so settings such as Title or LineTerminator on
                // one instance never carry over to the next read.
                return new Implementation.HtmlClassBasedTextExporter();
            }
        }

        /// <summary>Gets an exporter for HTML text that outputs for clipboard operations.</summary>
        public static IHtmlTextExporter HtmlClipboard
        {
            get
            {
                return new Implementation.HtmlClipboardTextExporter();
            }
        }

        /// <summary>Gets an exporter for HTML text that outputs using HTML font elements.</summary>
        public static IHtmlTextExporter HtmlInline
        {
            get
            {
                return new Implementation.HtmlInlineTextExporter();
            }
        }

        /// <summary>Gets an exporter for HTML text that outputs an inline fragment using HTML font elements.</summary>
        public static IHtmlTextExporter HtmlInlineFragment
        {
            get
            {
                return new Implementation.HtmlInlineFragmentTextExporter();
            }
        }

        /// <summary>Gets an exporter for RTF text.</summary>
        public static IRtfTextExporter Rtf
        {
            get
            {
                // As with the other properties, every access returns a separate instance and
                // shares no state.
                return new Implementation.RtfTextExporter();
            }
        }
    }
}
