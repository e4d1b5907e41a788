using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement
{
    /// <summary>
    /// A class to represent HTML <c>TableCell</c> elements
    /// </summary>
    public class HtmlTableCell : IHtmlElement
    {
        #region Property

        /// <summary>
        /// Gets/sets the style of the table cell.
        /// </summary>
        public string Style { get; set; }

        /// <inheritdoc/>
        public void CreateHtmlElement(XmlWriter htmlWriter)
        {
            // Each cell holds at most one child element. Wrap several in an Htmldiv to place them
            // in one cell.
            htmlWriter.WriteStartElement("td");
            if (!string.IsNullOrEmpty(Style))
            {
                htmlWriter.WriteAttributeString("class", Style);
            }

            // A null sub-element is allowed and yields an empty td, which keeps the column in
            // place.
            SubHtmlElement?.CreateHtmlElement(htmlWriter);

            htmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Gets the sub element.
        /// </summary>
        public IHtmlElement SubHtmlElement { get; private set; }
        #endregion Property

        #region Constructor

        /// <summary>
        /// Constructs <see cref="HtmlTableCell"/>.
        /// </summary>
        public HtmlTableCell(IHtmlElement subHtmlElement, string style)
        {
            SubHtmlElement = subHtmlElement;
            Style = style;
        }

        /// <summary>
        /// Constructs <see cref="HtmlTableCell"/>.
        /// </summary>
        public HtmlTableCell(IHtmlElement subHtmlElement):this(subHtmlElement, string.Empty)
        {
        }

        #endregion Constructor
    }
}
