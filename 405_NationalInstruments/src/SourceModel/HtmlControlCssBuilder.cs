using System.Collections.Generic;
using System.Linq;
using System.Text;

// Written new (declared in no part): the CSS of one HTML control, which the VI's HTML panel document (351's DomModel)
// gathers from each control it adds and writes into one style element; 219's flexible layout adds sizes to a child's.
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The CSS rules of one HTML control: style properties under selectors, by default the selector of the control's own
    /// element (<c>element[ni-control-id='id']</c>).
    /// </summary>
    public class HtmlControlCssBuilder
    {
        private readonly List<KeyValuePair<string, List<KeyValuePair<string, string>>>> _rules = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlControlCssBuilder"/> class.
        /// </summary>
        /// <param name="elementName">The name of the control's HTML element.</param>
        /// <param name="controlId">The control's ni-control-id.</param>
        public HtmlControlCssBuilder(string elementName, string controlId)
        {
            ElementName = elementName;
            ControlId = controlId;
        }

        /// <summary>Gets the name of the control's HTML element.</summary>
        public string ElementName { get; }

        /// <summary>Gets the control's ni-control-id.</summary>
        public string ControlId { get; }

        /// <summary>Gets the selector of the control's own element.</summary>
        public string DefaultSelector => ElementName + "[ni-control-id='" + ControlId + "']";

        /// <summary>Gets the rules as CSS text on one line each.</summary>
        public string StylesAsCss => StylesAsCssWithFormat(string.Empty, 0, false);

        /// <summary>
        /// Sets a style property under a selector (a property set again takes the new value).
        /// </summary>
        /// <param name="selector">The selector.</param>
        /// <param name="property">The CSS property.</param>
        /// <param name="value">Its value.</param>
        public void AddStyle(string selector, string property, string value)
        {
            var rule = _rules.FirstOrDefault(r => r.Key == selector).Value;
            if (rule == null)
            {
                rule = new List<KeyValuePair<string, string>>();
                _rules.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(selector, rule));
            }
            rule.RemoveAll(style => style.Key == property);
            rule.Add(new KeyValuePair<string, string>(property, value));
        }

        /// <summary>
        /// Sets a style property of the control's own element.
        /// </summary>
        /// <param name="property">The CSS property.</param>
        /// <param name="value">Its value.</param>
        public void AddStyleWithDefaultSelector(string property, string value)
        {
            AddStyle(DefaultSelector, property, value);
        }

        /// <summary>
        /// Writes the rules as CSS text.
        /// </summary>
        /// <param name="indent">The text of one indentation step.</param>
        /// <param name="indentLevel">The indentation of the selectors (their properties are one step deeper).</param>
        /// <param name="multiline">Whether each property goes on a line of its own; else each rule is one line.</param>
        /// <returns>The CSS text, each rule ending with a line break.</returns>
        public string StylesAsCssWithFormat(string indent, int indentLevel, bool multiline)
        {
            var text = new StringBuilder();
            var ruleIndent = string.Concat(Enumerable.Repeat(indent ?? string.Empty, indentLevel));
            var propertyIndent = ruleIndent + indent;
            foreach (var rule in _rules.Where(r => r.Value.Count > 0))
            {
                text.Append(ruleIndent).Append(rule.Key).Append(" {");
                foreach (var style in rule.Value)
                {
                    if (multiline)
                    {
                        text.Append('\n').Append(propertyIndent);
                    }
                    else
                    {
                        text.Append(' ');
                    }
                    text.Append(style.Key).Append(": ").Append(style.Value).Append(';');
                }
                text.Append(multiline ? "\n" + ruleIndent + "}\n" : " }\n");
            }
            return text.ToString();
        }
    }
}
