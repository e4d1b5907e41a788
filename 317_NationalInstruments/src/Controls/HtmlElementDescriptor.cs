using System.Collections.Generic;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Class to convey information regarding how to build an HTML element to be included in an HTML page to host a JS control
    /// </summary>
    public class HtmlElementDescriptor
    {
        /// <summary>
        /// Create an instance with <paramref name="elementType" /> with empty collections for attributes and style attributes.
        /// </summary>
        /// <param name="elementType">The type of HTML element.</param>
        public HtmlElementDescriptor(string elementType)
        {
            // ElementId stays null, so no id attribute is written.
            ElementType = elementType;
        }

        /// <summary>
        /// Create an instance with <paramref name="elementType" /> and <paramref name="id" /> with empty collections for attributes and style attributes.
        /// </summary>
        /// <param name="elementType">The type of HTML element.</param>
        /// <param name="id">The id assigned to the HTML element.</param>
        public HtmlElementDescriptor(string elementType, string id)
        {
            ElementType = elementType;
            // An empty or null id means no id attribute is written.
            ElementId = id;
        }

        /// <summary>
        /// The type of HTML element this is.
        /// </summary>
        /// <example>
        /// div, p, body, script, etc
        /// </example>
        public string ElementType { get; set; }

        /// <summary>
        /// The id assigned to this HTML element.
        /// </summary>
        /// <remarks>
        /// Specifying an empty id means that no id attribute will be added to the final element.
        /// </remarks>
        public string ElementId { get; set; }

        /// <summary>
        /// A collection of attribute name/value pairs.
        /// </summary>
        /// <remarks>
        /// This is how the id, class, etc should be specified.
        /// </remarks>
        public IList<KeyValuePair<string, string>> Attributes { get; } = new List<KeyValuePair<string, string>>();

        /// <summary>
        /// A collection of style attribute name/value pairs.
        /// </summary>
        public IList<KeyValuePair<string, string>> StyleAttributes { get; } = new List<KeyValuePair<string, string>>();
    }
}
