/*
 * Writes a TypelessXamlElement tree out as XML through the XmlWriter supplied at construction.
 * GenerateXaml opens the element's tag, writes its attributes as text, then writes each element
 * property as a nested tag, then its content, and closes the tag. Nested elements recurse back
 * into GenerateXaml on the same writer, so they land inside the parent tag that is still open.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.ComponentModel.Composition;
using System.Xml;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Collections.ObjectModel;

namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Generates XAML from TypelessXamlElements
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Typeless", Justification = "TODO")]
    public class TypelessXamlModelGenerator
    {
        /// <summary>
        /// Shared by every recursive GenerateXaml call; the tags currently open on it form the
        /// present nesting.
        /// </summary>
        private XmlWriter _writer;
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = "TODO")]
        private Dictionary<string,string> _usedPrefixes = new Dictionary<string, string>();
        
        /// <summary>
        /// Construct the model
        /// </summary>
        /// <param name="writer">Xml writer for this xaml model</param>
        public TypelessXamlModelGenerator(XmlWriter writer)
        {
            _writer = writer;
        }

        /// <summary>
        /// Generate the xml corresponding to a Typeless model
        /// </summary>
        /// <param name="rootElement">Root element to recurse from</param>
        [SuppressMessage("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily", Justification = "TODO")]
        public void GenerateXaml(TypelessXamlElement rootElement)
        {
            _writer.WriteStartElement(rootElement.ParsedType.Name, rootElement.ParsedType.Namespace);
            
            foreach (KeyValuePair<NameWithNamespace, object> kvp in rootElement.AttributePropertyValues)
            {
                // Values go through ToString, so markup extension objects are written in their
                // text form. All attributes must be written here, before any child tag, because
                // XmlWriter accepts attributes only directly after a start tag.
                _writer.WriteAttributeString(kvp.Key.Name, kvp.Key.Namespace, kvp.Value.ToString());
            }

            foreach (KeyValuePair<NameWithNamespace, object> kvp in rootElement.ElementPropertyValues)
            {
                object value = kvp.Value;

                // An unqualified key gets the owner's type name as a prefix: key Width on a Button
                // becomes Button.Width, while Grid.Row is kept as it is.
                string fullyQualifiedPropertyName = kvp.Key.Name.Contains('.') ? kvp.Key.Name : rootElement.ParsedType.Name + "." + kvp.Key.Name;

                if (!string.IsNullOrEmpty(kvp.Key.Namespace))
                {
                    _writer.WriteStartElement(fullyQualifiedPropertyName, kvp.Key.Namespace);
                }
                else
                {
                    // An element property with a null or empty namespace stops generation here,
                    // leaving the tags already written still open.
                    throw new InvalidOperationException("to be generated correctly, property must have a valid namespace");
                }

                // Strings become text, and single elements or collections of elements recurse in
                // order; a value of any other type writes nothing, leaving an empty property tag.
                if (value is string)
                {
                    _writer.WriteValue(value as string);
                }
                else if (value is TypelessXamlElement)
                {
                    GenerateXaml(value as TypelessXamlElement);
                }
                else if (value is Collection<TypelessXamlElement>)
                {
                    foreach (TypelessXamlElement element in value as Collection<TypelessXamlElement>)
                    {
                        GenerateXaml(element);
                    }
                }

                _writer.WriteEndElement();
            }

            foreach (object content in rootElement.ContentObjects)
            {
                if (content is string)
                {
                    _writer.WriteValue(content as string);
                }
                else if (content is TypelessXamlElement)
                {
                    GenerateXaml(content as TypelessXamlElement);
                }
            }

            // Closes the tag opened at the start of this call.
            _writer.WriteEndElement();
        }
    }
}
