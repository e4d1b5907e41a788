using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement
{
    /// <summary>
    /// A class to represent HTML headings that can be linked to by their id
    /// </summary>
    public class HtmlHref : HtmlText
    {
        #region Properties

        /// <summary>
        /// Gets the id of this href.
        /// </summary>
        public string Id { get; private set; }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Constructs an HTML heading element with the given style.
        /// </summary>
        public HtmlHref(string text, string id, string style) : base(text, style)
        {
            Id = id;
        }

        /// <summary>
        /// Constructs an HTML heading element without style.
        /// </summary>
        public HtmlHref(string text, string id) : this(text, id, string.Empty)
        {
        }

        #endregion Constructor

        #region Functions

        /// <summary>
        /// Writes this heading to the parameter writer as a string representation.
        /// </summary>
        /// <param name="htmlWriter">The writer to write the structure to.</param>
        public override void CreateHtmlElement(XmlWriter htmlWriter)
        {
            // Always written as an h2 heading whose id lets an anchor with href "#" plus this Id
            // jump to it.
            htmlWriter.WriteStartElement("h2");

            if (!string.IsNullOrEmpty(Style))
            {
                htmlWriter.WriteAttributeString("class", Style);
            }

            // Unlike class, the id attribute is written even when Id is null or empty.
            htmlWriter.WriteAttributeString("id", Id);
            // XmlWriter escapes the text, so markup characters in it appear literally instead of
            // forming tags.
            htmlWriter.WriteString(Text);

            htmlWriter.WriteEndElement();
        }

        #endregion Functions
    }
}
