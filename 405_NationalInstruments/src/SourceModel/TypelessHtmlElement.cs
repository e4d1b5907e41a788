using System.Collections.Generic;
using System.Json;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element of generated HTML, by name only: the HTML element and JSON model kind of a panel model, its HTML
    /// attributes, its CSS style properties, and the JSON properties of its control (<see cref="ControlBuilder"/>).
    /// </summary>
    public class TypelessHtmlElement : IControlBuilderProvider
    {
        private readonly Dictionary<string, JsonValue> _htmlProperties = new Dictionary<string, JsonValue>();
        private readonly Dictionary<string, string> _cssStyleProperties = new Dictionary<string, string>();

        /// <summary>
        /// Creates the element.
        /// </summary>
        /// <param name="jsonModelKind">The kind of the model in JSON.</param>
        /// <param name="htmlElementName">The HTML element name.</param>
        /// <param name="identifier">The identifier of the element.</param>
        public TypelessHtmlElement(string jsonModelKind, string htmlElementName, string identifier)
        {
            JsonModelKind = jsonModelKind;
            HtmlElementName = htmlElementName;
            Identifier = identifier;
        }

        /// <summary>Gets the kind of the model in JSON.</summary>
        public string JsonModelKind { get; }

        /// <summary>Gets the HTML element name.</summary>
        public string HtmlElementName { get; }

        /// <summary>Gets the identifier of the element.</summary>
        public string Identifier { get; }

        /// <summary>Gets the HTML attributes, by name.</summary>
        public IReadOnlyDictionary<string, JsonValue> HtmlProperties => _htmlProperties;

        /// <summary>Gets the CSS style properties, by name.</summary>
        public IReadOnlyDictionary<string, string> CssStyleProperties => _cssStyleProperties;

        /// <inheritdoc />
        public HtmlControlBuilder ControlBuilder { get; } = new HtmlControlBuilder();

        /// <summary>
        /// Sets an HTML attribute.
        /// </summary>
        /// <param name="name">The attribute name.</param>
        /// <param name="value">The value.</param>
        public void AddHtmlProperty(string name, JsonValue value)
        {
            _htmlProperties[name] = value;
        }

        /// <summary>
        /// Sets an HTML attribute (the name generators use for <see cref="AddHtmlProperty"/>).
        /// </summary>
        /// <param name="name">The attribute name.</param>
        /// <param name="value">The value.</param>
        public void AddHtmlAttribute(string name, JsonValue value)
        {
            AddHtmlProperty(name, value);
        }

        /// <summary>
        /// Adds a class to the element's class attribute, after the classes it already has (235's HTML panel names it).
        /// </summary>
        /// <param name="className">The class, or several separated by spaces.</param>
        public void AddClassProperty(string className)
        {
            _htmlProperties["class"] = _htmlProperties.TryGetValue("class", out JsonValue classes) ? (string)classes + " " + className : className;
        }

        /// <summary>
        /// Sets a CSS style property.
        /// </summary>
        /// <param name="name">The CSS property name.</param>
        /// <param name="value">The value, as written in CSS.</param>
        public void AddCssStyleProperty(string name, string value)
        {
            _cssStyleProperties[name] = value;
        }

        /// <summary>
        /// Sets a JSON property of the control.
        /// </summary>
        /// <param name="name">The property name.</param>
        /// <param name="value">The value.</param>
        public void AddJsonProperty(string name, JsonValue value)
        {
            ControlBuilder[name] = value;
        }
    }

    /// <summary>
    /// Provides the JSON properties generated for a control.
    /// </summary>
    public interface IControlBuilderProvider
    {
        /// <summary>Gets the JSON properties of the control.</summary>
        HtmlControlBuilder ControlBuilder { get; }
    }
}
