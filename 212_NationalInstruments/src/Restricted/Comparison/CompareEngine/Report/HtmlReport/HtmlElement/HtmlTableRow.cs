using System.Collections.Generic;
using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement
{
    /// <summary>
    /// A class to represent HTML <c>TableRow</c> elements
    /// </summary>
    public class HtmlTableRow : IHtmlElement
    {
        #region Property

        /// <summary>
        /// Gets/sets the style of the table row.
        /// </summary>
        public string Style { get; set; }

        /// <inheritdoc/>
        public void CreateHtmlElement(XmlWriter htmlWriter)
        {
            htmlWriter.WriteStartElement("tr");
            if (!string.IsNullOrEmpty(Style))
            {
                htmlWriter.WriteAttributeString("class", Style);
            }

            // Cells are written in list order. A null entry is skipped and emits no td, so the row
            // ends up with fewer cells rather than an empty one.
            foreach (HtmlTableCell tableCell in Cells)
            {
                tableCell?.CreateHtmlElement(htmlWriter);
            }

            htmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Gets the collection of table cells.
        /// </summary>
        public IList<HtmlTableCell> Cells { get; private set; }
        #endregion Property

        #region Constructor

        /// <summary>
        /// Constructs <see cref="HtmlTableRow"/>.
        /// </summary>
        public HtmlTableRow(IList<HtmlTableCell> cells) : this(cells, string.Empty)
        {
        }

        /// <summary>
        /// Constructs <see cref="HtmlTableRow"/>.
        /// </summary>
        public HtmlTableRow(IList<HtmlTableCell> cells, string style)
        {
            // The list is stored by reference, so cells added to it later are included when the
            // row is written.
            Cells = cells;
            Style = style;
        }

        #endregion Constructor
    }
}
