using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// Helpers of the mutations of saved files.
    /// </summary>
    public static class MutationHelpers
    {
        private const string ProjectElementName = "Project";

        /// <summary>
        /// Escapes one name so that it stands as a single identifier in the serialized form of a qualified name (the form
        /// <see cref="NationalInstruments.Core.QualifiedName.ToSerializedString"/> writes): backslashes and colons get a backslash before them, so
        /// a name holding "::" is not read as two identifiers.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <returns>The escaped name.</returns>
        public static string EscapeQualifiedName(string name)
        {
            return new NationalInstruments.Core.QualifiedName(name ?? string.Empty).ToSerializedString();
        }

        /// <summary>
        /// Adds binding keywords to the "Bindings" attribute of a saved element (a comma-separated list of keywords), each
        /// only when the element doesn't carry it yet; empty keywords are passed over (259's component editor mutations add a
        /// plain keyword or a namespaced one, "{namespace}name").
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="binding">A keyword to add, or empty.</param>
        /// <param name="namespacedBinding">Another keyword to add, or empty.</param>
        /// <returns>Whether a keyword was added.</returns>
        public static bool MutateBindings(XElement element, string binding, string namespacedBinding)
        {
            if (element == null)
            {
                return false;
            }
            var attribute = element.Attribute("Bindings");
            var bindings = (attribute?.Value ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(keyword => keyword.Trim()).ToList();
            var added = false;
            foreach (var keyword in new[] { binding, namespacedBinding }.Where(keyword => !string.IsNullOrEmpty(keyword)))
            {
                if (!bindings.Contains(keyword))
                {
                    bindings.Add(keyword);
                    added = true;
                }
            }
            if (added)
            {
                element.SetAttributeValue("Bindings", string.Join(",", bindings));
            }
            return added;
        }

        /// <summary>
        /// Returns the largest content identifier (an "Id" attribute holding a number) in a saved file, so that a mutation
        /// can give the content it adds the next one (259's component editor mutations call it).
        /// </summary>
        /// <param name="rootElement">The file's root element.</param>
        /// <returns>The largest identifier, or 0 when the file holds none.</returns>
        public static uint FindMaxContentId(this XElement rootElement)
        {
            return FindMaxContentId_DoNotCallInNewMutations(rootElement);
        }

        /// <summary>
        /// Returns the largest content identifier (an "Id" attribute holding a number) in a saved file (the name the
        /// older mutations of 309 call <see cref="FindMaxContentId"/> by).
        /// </summary>
        /// <param name="rootElement">The file's root element.</param>
        /// <returns>The largest identifier, or 0 when the file holds none.</returns>
        public static uint FindMaxContentId_DoNotCallInNewMutations(XElement rootElement)
        {
            uint max = 0;
            foreach (var attribute in rootElement.DescendantsAndSelf().Attributes(XName.Get("Id")))
            {
                if (uint.TryParse(attribute.Value, System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out uint id) && id > max)
                {
                    max = id;
                }
            }
            return max;
        }

        /// <summary>
        /// Picks the elements parsed into a model of the given type (or a type derived from it), as the factory tells
        /// from their names (362's, 309's and 371's mutations call it).
        /// </summary>
        /// <param name="elements">The elements to pick from.</param>
        /// <param name="modelType">The model type.</param>
        /// <param name="factory">The factory that knows the parsed types.</param>
        /// <returns>The elements of the type.</returns>
        public static IEnumerable<XElement> ElementsOfType(this IEnumerable<XElement> elements, Type modelType, ParsedElementFactory factory)
        {
            return elements.Where(element => modelType.IsAssignableFrom(factory.GetElementType(element.Name) ?? typeof(void)));
        }

        /// <summary>
        /// Gets the attributes of a file that were written by a serializer of the given type: for each element (the root
        /// and its descendants) whose model type the factory knows, the attributes named by that type's serializable
        /// properties whose serializer is of the type (309's qualified-name mutations find the custom type names so).
        /// </summary>
        /// <param name="rootElement">The file's root.</param>
        /// <param name="serializerType">The type of the serializer.</param>
        /// <param name="factory">The factory that knows the parsed types.</param>
        /// <returns>The attributes.</returns>
        public static IEnumerable<XAttribute> AttributesPersistedWithSerializerOfType(XElement rootElement, Type serializerType, ParsedElementFactory factory)
        {
            var namesOfType = new Dictionary<Type, XName[]>();
            foreach (var element in rootElement.DescendantsAndSelf())
            {
                var modelType = factory.GetElementType(element.Name);
                if (modelType == null)
                {
                    continue;
                }
                if (!namesOfType.TryGetValue(modelType, out var names))
                {
                    var symbols = new List<XName>();
                    for (var current = modelType; current != null && current != typeof(object); current = current.BaseType)
                    {
                        symbols.AddRange(current.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.DeclaredOnly)
                            .Where(field => typeof(NationalInstruments.DynamicProperties.PropertySymbol).IsAssignableFrom(field.FieldType))
                            .Select(field => field.GetValue(null) as NationalInstruments.DynamicProperties.SerializablePropertySymbol)
                            .Where(symbol => symbol != null && serializerType.IsInstanceOfType(symbol.GetSerializer(modelType)))
                            .Select(symbol => symbol.FullyQualifiedName));
                    }
                    namesOfType[modelType] = names = symbols.Distinct().ToArray();
                }
                foreach (var name in names)
                {
                    var attribute = element.Attribute(name);
                    if (attribute != null)
                    {
                        yield return attribute;
                    }
                }
            }
        }

        /// <summary>
        /// Reads a saved value written with its type tag in front ("[int]5"): when the text carries the given tag,
        /// gives the text after it.
        /// </summary>
        /// <param name="input">The saved text.</param>
        /// <param name="tag">The type tag looked for ("int", "double", ...).</param>
        /// <param name="value">The text after the tag, or null when the text doesn't carry the tag.</param>
        /// <returns>Whether the text carries the tag.</returns>
        public static bool ParseTagString(string input, string tag, out string value)
        {
            var prefix = "[" + tag + "]";
            if (input != null && input.StartsWith(prefix, System.StringComparison.Ordinal))
            {
                value = input.Substring(prefix.Length);
                return true;
            }
            value = null;
            return false;
        }

        /// <summary>
        /// Gets whether a saved file is a project file: its root holds the project.
        /// </summary>
        /// <param name="rootElement">The root element of the file.</param>
        /// <returns>Whether it is.</returns>
        public static bool IsProjectFile(this XElement rootElement)
        {
            return rootElement != null && (rootElement.Name.LocalName == ProjectElementName
                || rootElement.Elements().Any(element => element.Name.LocalName == ProjectElementName));
        }
    

        /// <summary>
        /// Replaces every occurrence of a text in an attribute of the elements of a name, the element and its descendants.
        /// </summary>
        /// <param name="element">The element the search starts at.</param>
        /// <param name="elementName">The name of the elements whose attribute is changed.</param>
        /// <param name="attributeName">The name of the attribute.</param>
        /// <param name="oldValue">The text replaced.</param>
        /// <param name="newValue">The text put in its place.</param>
        /// <returns>Whether an attribute changed.</returns>
        public static bool ReplaceOccurrencesInAttributeValue(XElement element, XName elementName, XName attributeName, string oldValue, string newValue)
        {
            return ReplaceAttributeValues(element, elementName, attributeName, value => value.Replace(oldValue, newValue));
        }

        /// <summary>
        /// Replaces an attribute's value of the elements of a name, the element and its descendants, where the whole value
        /// is a given one.
        /// </summary>
        /// <param name="element">The element the search starts at.</param>
        /// <param name="elementName">The name of the elements whose attribute is changed.</param>
        /// <param name="attributeName">The name of the attribute.</param>
        /// <param name="oldValue">The value replaced.</param>
        /// <param name="newValue">The value put in its place.</param>
        /// <returns>Whether an attribute changed.</returns>
        public static bool ReplaceAttributeValueIfFullMatch(XElement element, XName elementName, XName attributeName, string oldValue, string newValue)
        {
            return ReplaceAttributeValues(element, elementName, attributeName, value => value == oldValue ? newValue : value);
        }

        private static bool ReplaceAttributeValues(XElement element, XName elementName, XName attributeName, Func<string, string> replace)
        {
            var changed = false;
            foreach (var attribute in element.DescendantsAndSelf(elementName).Attributes(attributeName))
            {
                var newValue = replace(attribute.Value);
                if (newValue != attribute.Value)
                {
                    attribute.Value = newValue;
                    changed = true;
                }
            }
            return changed;
        }
    }
}
