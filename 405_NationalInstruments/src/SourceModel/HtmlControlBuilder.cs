using System.Collections.Generic;
using System.Json;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The JSON properties an HTML control is built from, keyed by their run-page names.
    /// </summary>
    public class HtmlControlBuilder : JsonObject
    {
        /// <summary>Gets or sets the name of the control's HTML element.</summary>
        public string ElementType { get; set; }

        /// <summary>Gets or sets the CSS of the control (351's HTML panel document writes each control's into the page).</summary>
        public HtmlControlCssBuilder Css { get; set; }

        /// <summary>Gets the properties as the JSON model of the control (the object an editor's page adds or updates).</summary>
        public JsonObject AsJSModelJson => this;

        /// <summary>
        /// Gets the properties as the attributes of the control's element: each property's name with its JSON text (a
        /// string comes quoted, so the attribute is written without quotes of its own).
        /// </summary>
        /// <returns>The attribute names and values.</returns>
        public IEnumerable<KeyValuePair<string, string>> AsElementData()
        {
            return this.Select(property => new KeyValuePair<string, string>(property.Key, property.Value?.ToString() ?? "null"));
        }
    }
}
