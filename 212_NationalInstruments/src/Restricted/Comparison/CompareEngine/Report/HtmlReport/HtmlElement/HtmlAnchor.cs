using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement
{
    /// <summary>
    /// A class to represent HTML anchor links
    /// </summary>
    public class HtmlAnchor : HtmlText
    {
        #region Properties

        /// <summary>
        /// Gets the href property.
        /// </summary>
        public string Href { get; private set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Constructs an HTML anchor link element with the given style.
        /// </summary>
        public HtmlAnchor(string text, string href, string style) : base(text, style)
        {
            Href = href;
        }

        /// <summary>
        /// Constructs an HTML anchor link element without style.
        /// </summary>
        public HtmlAnchor(string text, string href) : this(text, href, string.Empty)
        {
        }

        #endregion Constructor

        #region Functions

        /// <summary>
        /// Writes this anchor link to the parameter writer as a string representation.
        /// </summary>
        /// <param name="htmlWriter">The writer to write the structure to.</param>
        public override void CreateHtmlElement(XmlWriter htmlWriter)
        {
            htmlWriter.WriteStartElement("a");

            if (!string.IsNullOrEmpty(Style))
            {
                htmlWriter.WriteAttributeString("class", Style);
            }

            // href is always written, even when null or empty. Class, by contrast, is skipped when
            // Style is empty.
            htmlWriter.WriteAttributeString("href", Href);
            // The link text is escaped by WriteString. Only Href decides the target, e.g. "#" plus
            // the id of a heading written by HtmlHref.
            htmlWriter.WriteString(Text);

            htmlWriter.WriteEndElement();
        }

        #endregion Functions
    }
}
