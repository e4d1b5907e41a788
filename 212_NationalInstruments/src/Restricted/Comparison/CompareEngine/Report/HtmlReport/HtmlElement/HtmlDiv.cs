using NationalInstruments.Core;
using NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement;
using System.Collections.Generic;
using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement
{
    /// <summary>
    /// A class to represent HTML <c>div</c> elements
    /// </summary>
    public class Htmldiv : IHtmlElement
    {
        #region Property

        /// <summary>
        /// Gets/sets the style of the div.
        /// </summary>
        public string Style { get; set; }

        /// <summary>
        /// Gets/sets the id of the div.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// All the HTML elements of this div.
        /// </summary>
        public IEnumerable<IHtmlElement> SubElements { get; private set; }

        #endregion Property

        #region Function

        /// <summary>
        /// Writes this div to the parameter writer as a string representation.
        /// </summary>
        /// <param name="htmlWriter">The writer to write the structure to.</param>
        public void CreateHtmlElement(XmlWriter htmlWriter)
        {
            // Class and id are written only when non-empty, so a div with neither becomes a bare
            // div around its children.
            htmlWriter.WriteStartElement(LocalizationHelpers.NotLocalized("div"));
            if (!string.IsNullOrEmpty(Style))
            {
                htmlWriter.WriteAttributeString(LocalizationHelpers.NotLocalized("class"), Style);
            }

            // Id has no constructor parameter. Set it afterwards if the div needs an id.
            if (!string.IsNullOrEmpty(Id))
            {
                htmlWriter.WriteAttributeString("id", Id);
            }

            // SubElements is enumerated on every write. A lazily built sequence is re-evaluated
            // each time, and children appear in its order.
            foreach (var element in SubElements)
            {
                element.CreateHtmlElement(htmlWriter);
            }

            htmlWriter.WriteEndElement();
        }

        #endregion Function

        #region Constructor

        /// <summary>
        /// Constructs an HTML div element with the given style.
        /// </summary>
        public Htmldiv(IHtmlElement subElement, string style) : this(subElement.ToEnumerable(), style)
        {
        }

        /// <summary>
        /// Constructs an HTML div element with the given style.
        /// </summary>
        public Htmldiv(IEnumerable<IHtmlElement> subElements, string style)
        {
            // The sequence is kept by reference, not copied, so changes to the source collection
            // before writing show up in the output.
            SubElements = subElements;
            Style = style;
        }

        #endregion Constructor
    }
}
