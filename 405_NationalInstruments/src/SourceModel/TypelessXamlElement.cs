using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element of generated XAML, by name only: its attribute values and its property element values.
    /// </summary>
    public class TypelessXamlElement
    {
        /// <summary>
        /// Initializes a new element.
        /// </summary>
        /// <param name="name">The element's name.</param>
        public TypelessXamlElement(NameWithNamespace name)
        {
            Name = name;
        }

        /// <summary>Gets the element's name.</summary>
        public NameWithNamespace Name { get; }

        /// <summary>Gets the type the element is parsed as: its name and XML namespace.</summary>
        public NameWithNamespace ParsedType => Name;

        /// <summary>Gets the element's content (child elements or values), in order.</summary>
        public IList<object> ContentObjects { get; } = new List<object>();

        /// <summary>Gets the values written as attributes.</summary>
        public IDictionary<NameWithNamespace, object> AttributePropertyValues { get; } = new Dictionary<NameWithNamespace, object>();

        /// <summary>Gets the prefixes suggested for XML namespaces, by namespace (a writer of the element declares them so).</summary>
        public IDictionary<string, string> SuggestedNamespacePrefixes { get; } = new Dictionary<string, string>();

        /// <summary>Suggests the prefix an XML namespace is written with (the last suggestion for a namespace counts).</summary>
        /// <param name="xmlns">The XML namespace.</param>
        /// <param name="prefix">The prefix.</param>
        public void SuggestNamespacePrefix(string xmlns, string prefix)
        {
            SuggestedNamespacePrefixes[xmlns] = prefix;
        }

        /// <summary>Gets the values written as property elements.</summary>
        public IDictionary<NameWithNamespace, object> ElementPropertyValues { get; } = new Dictionary<NameWithNamespace, object>();

        /// <summary>
        /// Gets the element written as a property element of this one, by the property's local name (whatever its
        /// namespace).
        /// </summary>
        /// <param name="name">The property's local name.</param>
        /// <param name="value">The element; null when there is none or the property's value is no element.</param>
        /// <returns>Whether the property holds an element.</returns>
        public bool TryGetNamedElementValue(string name, out TypelessXamlElement value)
        {
            value = ElementPropertyValues.FirstOrDefault(pair => pair.Key.Name == name).Value as TypelessXamlElement;
            return value != null;
        }

        /// <summary>Gets the element and its content as XAML text (<see cref="TypelessXamlWriter"/>).</summary>
        /// <returns>The XAML.</returns>
        public override string ToString()
        {
            return TypelessXamlWriter.Write(this);
        }

        /// <summary>
        /// Removes the attributes of a local name (whatever their namespace), as before another name is written.
        /// </summary>
        /// <param name="name">The attribute's local name.</param>
        public void RemoveNamedAttribute(string name)
        {
            foreach (var key in AttributePropertyValues.Keys.Where(key => key.Name == name).ToList())
            {
                AttributePropertyValues.Remove(key);
            }
        }
    }
}
