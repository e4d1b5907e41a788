/*
 * Turns a tree of generated XAML elements into XAML text in two passes over the tree. Write first
 * walks the whole tree with CollectNamespaces, which gives every XML namespace met in names,
 * markup extensions and qualified values a unique prefix in one shared map. ToXElement and
 * AddContent then build LINQ to XML elements, and FormatValue uses that same map to render
 * attribute and text values. Last, every namespace in the map is declared on the root, so the
 * serializer writes element and attribute names with those prefixes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Writes a generated <see cref="TypelessXamlElement"/> as XAML text: the presentation namespace is the default one,
    /// the XAML language namespace is "x", other namespaces take the prefix an element suggests (else ns0, ns1, ...), all
    /// declared on the root; markup extensions and namespace-qualified values are written with those prefixes. Written new
    /// (declared in no part): the panels' XAML generation (351's native front panel and dynamic controls) hands on the
    /// text of the element it generates.
    /// </summary>
    public static class TypelessXamlWriter
    {
        private const string PresentationNamespace = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private const string XamlLanguageNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Writes the element and its content as XAML.
        /// </summary>
        /// <param name="root">The root element.</param>
        /// <returns>The XAML text.</returns>
        public static string Write(TypelessXamlElement root)
        {
            // The map runs from namespace to prefix, and an empty prefix marks the default
            // namespace. Seeding "x" here is what lets FormatValue write "{x:Null}" without
            // looking the prefix up.
            var prefixes = new Dictionary<string, string> { [PresentationNamespace] = string.Empty, [XamlLanguageNamespace] = "x" };
            // Every prefix must be known before any value is formatted, because FormatValue writes
            // prefixes into plain strings and cannot add declarations later.
            CollectNamespaces(root, prefixes);
            var rootElement = ToXElement(root, prefixes);
            // When no prefix is declared for a namespace, LINQ to XML makes up its own, so these
            // declarations set the prefixes the output uses.
            foreach (var prefix in prefixes)
            {
                rootElement.Add(prefix.Value.Length == 0
                    ? new XAttribute("xmlns", prefix.Key)
                    : new XAttribute(XNamespace.Xmlns + prefix.Value, prefix.Key));
            }
            return rootElement.ToString();
        }

        /// <summary>
        /// Walks elements, markup extensions, qualified values, names and sequences depth first.
        /// Any other value, such as a string or a number, adds no namespace.
        /// </summary>
        private static void CollectNamespaces(object value, Dictionary<string, string> prefixes)
        {
            switch (value)
            {
                case TypelessXamlElement element:
                    // An element's suggestions are registered before its own names and before its
                    // children, and AddNamespace keeps the first prefix a namespace gets. So the
                    // earliest suggestion met in the walk wins.
                    foreach (var suggestion in element.SuggestedNamespacePrefixes)
                    {
                        AddNamespace(suggestion.Key, suggestion.Value, prefixes);
                    }
                    AddNamespace(element.Name.Namespace, null, prefixes);
                    foreach (var pair in element.AttributePropertyValues.Concat(element.ElementPropertyValues))
                    {
                        AddNamespace(pair.Key.Namespace, null, prefixes);
                        CollectNamespaces(pair.Value, prefixes);
                    }
                    foreach (var content in element.ContentObjects)
                    {
                        CollectNamespaces(content, prefixes);
                    }
                    break;
                case MarkupExtension extension:
                    AddNamespace(extension.Name?.Namespace, null, prefixes);
                    foreach (var property in extension.Properties)
                    {
                        AddNamespace(property.Key.Namespace, null, prefixes);
                        CollectNamespaces(property.Value, prefixes);
                    }
                    break;
                case NamespaceQualifiedValue qualifiedValue:
                    foreach (var xmlns in qualifiedValue.NamespaceDependencies)
                    {
                        AddNamespace(xmlns, null, prefixes);
                    }
                    break;
                case NameWithNamespace name:
                    AddNamespace(name.Namespace, null, prefixes);
                    break;
                // A string is itself an IEnumerable of chars, so it is excluded here to keep it
                // from being walked char by char.
                case IEnumerable items when !(value is string):
                    foreach (var item in items)
                    {
                        CollectNamespaces(item, prefixes);
                    }
                    break;
            }
        }

        /// <summary>
        /// Keeps a namespace's first prefix and ignores a null or empty namespace. A missing, empty
        /// or taken prefix is replaced by the first unused one of ns0, ns1 and so on. For example,
        /// if "local" is suggested but already belongs to another namespace and ns0 is in use too,
        /// the namespace gets ns1.
        /// </summary>
        private static void AddNamespace(string xmlns, string suggestedPrefix, Dictionary<string, string> prefixes)
        {
            if (string.IsNullOrEmpty(xmlns) || prefixes.ContainsKey(xmlns))
            {
                return;
            }
            var prefix = suggestedPrefix;
            for (var index = 0; string.IsNullOrEmpty(prefix) || prefixes.ContainsValue(prefix); ++index)
            {
                prefix = "ns" + index.ToString(CultureInfo.InvariantCulture);
            }
            prefixes.Add(xmlns, prefix);
        }

        private static XName ElementName(string localName, string xmlns)
        {
            // A name with no namespace is put in the presentation namespace, which is the default
            // one, so it is written without a prefix.
            return XName.Get(localName, string.IsNullOrEmpty(xmlns) ? PresentationNamespace : xmlns);
        }

        private static XElement ToXElement(TypelessXamlElement element, Dictionary<string, string> prefixes)
        {
            var xElement = new XElement(ElementName(element.Name.Name, element.Name.Namespace));
            var propertyElements = new List<KeyValuePair<NameWithNamespace, object>>();
            foreach (var attribute in element.AttributePropertyValues)
            {
                // An element, or a sequence of elements, cannot be held in an attribute. Such a
                // value is written as a property element instead, before the element's own
                // property elements.
                if (attribute.Value is TypelessXamlElement || attribute.Value is IEnumerable<TypelessXamlElement>)
                {
                    propertyElements.Add(attribute);
                    continue;
                }
                // An attribute of the element's own or the presentation namespace is written without a prefix.
                var xmlns = attribute.Key.Namespace;
                var name = xmlns.Length == 0 || xmlns == PresentationNamespace || xmlns == element.Name.Namespace
                    ? XName.Get(attribute.Key.Name)
                    : XName.Get(attribute.Key.Name, xmlns);
                xElement.SetAttributeValue(name, FormatValue(attribute.Value, prefixes));
            }
            // Property elements always come before the content objects, which keep their listed
            // order.
            foreach (var property in propertyElements.Concat(element.ElementPropertyValues))
            {
                // A property element is named Owner.Property; an unqualified property is the element's own.
                var qualifiedName = property.Key.Name.Contains('.') ? property.Key.Name : element.Name.Name + "." + property.Key.Name;
                // A property with no namespace takes the namespace of the element that owns it.
                var propertyElement = new XElement(ElementName(qualifiedName, property.Key.Namespace.Length == 0 ? element.Name.Namespace : property.Key.Namespace));
                AddContent(propertyElement, property.Value, prefixes);
                xElement.Add(propertyElement);
            }
            foreach (var content in element.ContentObjects)
            {
                AddContent(xElement, content, prefixes);
            }
            return xElement;
        }

        /// <summary>
        /// Null content writes nothing here, while a null attribute value becomes {x:Null}. Any
        /// value that is neither an element nor a sequence becomes a text node.
        /// </summary>
        private static void AddContent(XElement parent, object value, Dictionary<string, string> prefixes)
        {
            switch (value)
            {
                case null:
                    break;
                case TypelessXamlElement element:
                    parent.Add(ToXElement(element, prefixes));
                    break;
                case IEnumerable items when !(value is string):
                    foreach (var item in items)
                    {
                        AddContent(parent, item, prefixes);
                    }
                    break;
                default:
                    parent.Add(FormatValue(value, prefixes));
                    break;
            }
        }

        /// <summary>
        /// Gives an empty string for a null name. A namespace with no prefix, or with the default
        /// one, gives the bare local name; one mapped to "x" with the name Static gives "x:Static".
        /// </summary>
        private static string QualifiedName(NameWithNamespace name, Dictionary<string, string> prefixes)
        {
            string prefix;
            return name == null ? string.Empty
                : string.IsNullOrEmpty(name.Namespace) || !prefixes.TryGetValue(name.Namespace, out prefix) || prefix.Length == 0
                    ? name.Name
                    : prefix + ":" + name.Name;
        }

        /// <summary>Formats a value as XAML writes it in an attribute (or as text content).</summary>
        private static string FormatValue(object value, Dictionary<string, string> prefixes)
        {
            switch (value)
            {
                case null:
                    return "{x:Null}";
                case string text:
                    return text;
                case bool flag:
                    return flag ? "True" : "False";
                case MarkupExtension extension:
                    // A property whose value is null or empty is written as its bare name, as a
                    // positional argument, and any other property is written as Name=value. Values
                    // are formatted recursively, so a Binding with Path "Value" and an
                    // empty-valued key "Mode" writes "{Binding Path=Value, Mode}". Nested
                    // extensions come out as nested braces.
                    var arguments = extension.Properties.Select(property => property.Value == null || Equals(property.Value, string.Empty)
                        ? QualifiedName(property.Key, prefixes)
                        : QualifiedName(property.Key, prefixes) + "=" + FormatValue(property.Value, prefixes));
                    var argumentText = string.Join(", ", arguments);
                    return "{" + QualifiedName(extension.Name, prefixes) + (argumentText.Length > 0 ? " " + argumentText : string.Empty) + "}";
                case NamespaceQualifiedValue qualifiedValue:
                    // The value writes itself with the prefix map. Its NamespaceDependencies were
                    // registered by CollectNamespaces, so their prefixes are present.
                    return qualifiedValue.ToString(prefixes);
                case NameWithNamespace name:
                    // A property path through an attached property: (prefix:Owner.Property).
                    return string.IsNullOrEmpty(name.Namespace) ? name.Name : "(" + QualifiedName(name, prefixes) + ")";
                // The invariant culture keeps numbers stable across cultures: 1.5 is written as
                // "1.5" even where the culture uses a decimal comma.
                case IFormattable formattable:
                    return formattable.ToString(null, CultureInfo.InvariantCulture);
                default:
                    return value.ToString();
            }
        }
    }
}
