using NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement;
using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement
{
    /// <summary>
    /// A class to represent HTML <c>canvas</c> elements
    /// </summary>
    public class HtmlCanvas : IHtmlElement
    {
        #region Property

        /// <summary>
        /// Gets/sets the style of the canvas.
        /// </summary>
        public string Style { get; set; }

        /// <summary>
        /// Gets/sets the id of the canvas.
        /// </summary>
        public string Id { get; set; }

        #endregion Property

        #region Constructor

        /// <summary>
        /// Constructs a <see cref="HtmlCanvas"/>.
        /// </summary>
        public HtmlCanvas() : this(string.Empty)
        {
        }

        /// <summary>
        /// Constructs a <see cref="HtmlCanvas"/>.
        /// </summary>
        public HtmlCanvas(string style)
        {
            Style = style;
        }

        #endregion Constructor

        #region Function

        /// <summary>
        /// Writes this canvas to the parameter writer as a string representation.
        /// </summary>
        /// <param name="htmlWriter">The writer to write the structure to.</param>
        public void CreateHtmlElement(XmlWriter htmlWriter)
        {
            // Writes an empty canvas element with no children. Only the class and id attributes
            // can be set.
            htmlWriter.WriteStartElement("canvas");
            // A null or empty Style omits the class attribute rather than writing an empty one.
            if (!string.IsNullOrEmpty(Style))
            {
                htmlWriter.WriteAttributeString("class", Style);
            }

            // No constructor sets Id, so the id attribute appears only when Id is assigned after
            // construction and is non-empty.
            if (!string.IsNullOrEmpty(Id))
            {
                htmlWriter.WriteAttributeString("id", Id);
            }

            htmlWriter.WriteEndElement();
        }

        #endregion Function
    }
}
