using System.Collections.Generic;
using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement
{
    /// <summary>
    /// A class to represent HTML <c>Table</c> elements
    /// </summary>
    public class HtmlTable : IHtmlElement
    {
        #region Property

        /// <summary>
        /// Gets/sets the style of the table.
        /// </summary>
        public string Style { get; set; }

        /// <inheritdoc/>
        public void CreateHtmlElement(XmlWriter htmlWriter)
        {
            htmlWriter.WriteStartElement("table");
            if (!string.IsNullOrEmpty(Style))
            {
                htmlWriter.WriteAttributeString("class", Style);
            }

            // Rows are read from the list at write time. Null entries are skipped, so a slot can
            // stay empty without emitting a row.
            foreach (HtmlTableRow tableRow in TableRows)
            {
                tableRow?.CreateHtmlElement(htmlWriter);
            }

            htmlWriter.WriteEndElement();
        }

        /// <summary>
        /// Gets the collection of table rows.
        /// </summary>
        public IList<HtmlTableRow> TableRows { get; private set; }
        #endregion Property

        #region Constructor

        /// <summary>
        /// Constructs <see cref="HtmlTable"/>.
        /// </summary>
        public HtmlTable(IList<HtmlTableRow> tableRows) : this(tableRows, string.Empty)
        {
        }

        /// <summary>
        /// Constructs <see cref="HtmlTable"/>.
        /// </summary>
        public HtmlTable(IList<HtmlTableRow> tableRows, string style)
        {
            // The list is kept by reference, so rows added to it after construction are still
            // written.
            TableRows = tableRows;
            Style = style;
        }

        #endregion Constructor
    }
}
