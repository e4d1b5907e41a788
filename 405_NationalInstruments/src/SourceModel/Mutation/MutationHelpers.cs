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
        /// Returns the largest content identifier (an "Id" attribute holding a number) in a saved file, so that an older
        /// mutation can give the content it adds the next one (309's type definition mutations call it). Newer mutations
        /// don't add content this way, as the name says.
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
