using NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement;
using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement
{
    /// <summary>
    /// A class to represent HTML Text
    /// </summary>
    public class HtmlText : IHtmlElement
    {
        #region Property

        /// <summary>
        /// Gets/sets the style of the text.
        /// </summary>
        public string Style { get; set; }

        /// <summary>
        /// Gets/sets the text.
        /// </summary>
        public string Text { get; set; }

        #endregion Property

        #region Constructor

        /// <summary>
        /// Constructs an HTML text element without style.
        /// </summary>
        public HtmlText(string text) : this(text, string.Empty)
        {
        }

        /// <summary>
        /// Constructs an HTML text element with the given style.
        /// </summary>
        public HtmlText(string text, string style)
        {
            Text = text;
            Style = style;
        }

        #endregion Constructor

        #region Functions

        /// <summary>
        /// Writes this text to the parameter writer as a string representation.
        /// </summary>
        /// <param name="htmlWriter">The writer to write the structure to.</param>
        public virtual void CreateHtmlElement(XmlWriter htmlWriter)
        {
            // The base form writes a p element. Subclasses override this method to emit another
            // tag while reusing Text and Style.
            htmlWriter.WriteStartElement("p");
            if (!string.IsNullOrEmpty(Style))
            {
                htmlWriter.WriteAttributeString("class", Style);
            }

            // WriteString escapes the text, so characters such as < and & are shown literally
            // instead of being parsed as markup.
            htmlWriter.WriteString(Text);

            htmlWriter.WriteEndElement();
        }

        #endregion Functions
    }
}
