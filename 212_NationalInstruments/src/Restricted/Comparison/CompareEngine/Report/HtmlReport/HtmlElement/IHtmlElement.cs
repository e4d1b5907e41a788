using System.Xml;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Report.HtmlReport.HtmlElement
{
    /// <summary>
    /// A piece of the HTML report that writes itself.
    /// </summary>
    public interface IHtmlElement
    {
        /// <summary>Writes the element.</summary>
        void CreateHtmlElement(XmlWriter htmlWriter);
    }
}
