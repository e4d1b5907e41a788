/*
 * Turns a type-mapping XML stream into TypeMapping objects. ParseTypeMappingFile is an iterator,
 * so the stream is loaded only on the first enumeration and must stay open until then. Each
 * TypeMapping element is read from optional attributes. Enums are parsed case-insensitively and
 * IDs are parsed as hex. Its PropertyMapping children are then gathered twice: once directly with
 * a default FilterMapping, and once inside each FilterMapping element with a FilterMapping built
 * from that element's attributes. The class keeps no state between calls.
 */
using System;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.MocCommon;
using NationalInstruments.Restricted.Conversion.SourceMapping;

namespace NationalInstruments.Conversion.Classic.FileTypes.VI
{
    /// <summary>
    /// Maintains <see cref="TypeMapping"/>s and <see cref="MappingSource"/>s to translate classic branded types to an equivalent,
    /// or at least similar, next-gen type.
    /// </summary>
    [Obsolete("TypeMappingManager is obsolete. Use MappingManager instead.", true)]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [Export(typeof(TypeMappingManager))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class TypeMappingManager
    {
        #region Parsers

        /// <summary>
        /// Returns null only when the attribute is absent, so callers can tell a missing attribute
        /// from an empty value, which comes back as "".
        /// </summary>
        private static string GetOptionalAttribute(XElement element, XName attributeName)
        {
            var attribute = element.Attribute(attributeName);
            if (attribute == null)
            {
                return null;
            }
            else
            {
                return attribute.Value;
            }
        }

        private static T ParseEnum<T>(string value)
        {
            // The true argument makes matching case-insensitive, so "cluster" parses as Cluster. A
            // null or unknown name makes Enum.Parse throw.
            return (T) Enum.Parse(typeof (T), value, true);
        }

        /// <summary>
        /// Parses a given XML file containing type mappings.
        /// </summary>
        /// <param name="stream">The stream containing the XML.</param>
        /// <returns>All <see cref="TypeMapping"/>s in the XML file.</returns>
        public IEnumerable<TypeMapping> ParseTypeMappingFile(Stream stream)
        {
            // I know it's tempting to use linq to xml totally, but eventually you'll run into issues with it assuming things.
            // For instance, a root namespace is applied to X-versions of the elements/attributes, so you need to even do xdocument.root.name == "{root_namespace}external_name"
            // Rather than each attribute.name == "internal_file_name"
            var doc = XDocument.Load(stream);
            // Only a root named TypeMappings with no namespace matches. Any other root yields an
            // empty sequence instead of an error.
            if (doc.Root.Name == XName.Get("TypeMappings", string.Empty))
            {
                // The string converts to an XName with no namespace, so only un-namespaced
                // TypeMapping children are read.
                foreach (var mappingElement in doc.Root.Elements("TypeMapping"))
                {
                    var oldType = GetOptionalAttribute(mappingElement, "OldType");
                    var oldClass = GetOptionalAttribute(mappingElement, "OldClass");
                    var oldParentClass = GetOptionalAttribute(mappingElement, "OldParentClass");
                    // OldObjectType is required in effect: if it is absent, ParseEnum receives
                    // null and throws.
                    var oldObjectType = ParseEnum<ObjectType>(GetOptionalAttribute(mappingElement, "OldObjectType"));
                    var oldTagTypeCodeString = GetOptionalAttribute(mappingElement, "OldTagTypeCode");
                    // An absent or empty OldTagTypeCode defaults to Cluster.
                    TagTypeCode oldTagTypeCode = string.IsNullOrEmpty(oldTagTypeCodeString) ? TagTypeCode.Cluster : ParseEnum<TagTypeCode>(oldTagTypeCodeString);
                    var oldInstancePropertyString = GetOptionalAttribute(mappingElement, "OldInstanceProperty");
                    int? oldInstanceProperty = null;
                    if (oldInstancePropertyString != null)
                    {
                        int tempPropID;
                        // An OldInstanceProperty that is present but invalid becomes -1, which is
                        // distinct from null for an absent one.
                        var success = SerializationHelpers.TryParseHexIdFromString(oldInstancePropertyString, out tempPropID);
                        oldInstanceProperty = success ? tempPropID : -1;
                    }
                    var staticClassString = GetOptionalAttribute(mappingElement, "StaticClass");
                    var staticClass = false;
                    if (staticClassString != null)
                    {
                        // Accepts "true" or "false" in any case; any other text throws
                        // FormatException. An absent attribute leaves the value false.
                        staticClass = Convert.ToBoolean(staticClassString, System.Globalization.CultureInfo.InvariantCulture);
                    }

                    var newNamespace = GetOptionalAttribute(mappingElement, "NewNamespace");
                    var newClass = GetOptionalAttribute(mappingElement, "NewClass");
                    // NewObjectType is also required in effect, for the same reason as
                    // OldObjectType.
                    var newObjectType = ParseEnum<ObjectType>(GetOptionalAttribute(mappingElement, "NewObjectType"));

                    var propertyMappings = new List<PropertyMapping>();
                    // Direct PropertyMapping children come first in the array, followed by the
                    // filtered ones in document order.
                    propertyMappings.AddRange(ParsePropertyMappings(mappingElement));
                    foreach (var filterMappingElement in mappingElement.Elements("FilterMapping"))
                    {
                        propertyMappings.AddRange(ParseFilteredPropertyMappings(filterMappingElement));
                    }

                    // ToArray fixes the collected mappings before they are handed to the
                    // TypeMapping.
                    yield return new TypeMapping(oldType, oldClass, oldParentClass, oldObjectType, oldTagTypeCode, oldInstanceProperty, staticClass, newNamespace, newClass, newObjectType, propertyMappings.ToArray());
                }
            }
        }

        private IEnumerable<PropertyMapping> ParseFilteredPropertyMappings(XElement filterMappingElement)
        {            
            // XML attribute names are case-sensitive, so the attribute must be spelled exactly as
            // "OldSubItemsProperty".
            var oldSubitemsPropertyString = GetOptionalAttribute(filterMappingElement, "OldSubItemsProperty");
            int? oldSubitemsProperty = null;
            if (oldSubitemsPropertyString != null)
            {
                int tempPropID;
                var success = SerializationHelpers.TryParseHexIdFromString(oldSubitemsPropertyString, out tempPropID);
                // Uses the same convention as OldInstanceProperty: absent gives null, and present
                // but unparseable gives -1.
                oldSubitemsProperty = success ? tempPropID : -1;
            }

            // One FilterMapping instance is shared by every PropertyMapping under this element. A
            // missing FilterId stays null, which makes IsCompatible accept any other id.
            var filterMapping = new FilterMapping(GetOptionalAttribute(filterMappingElement, "FilterId"), oldSubitemsProperty);
           
            return ParsePropertyMappings(filterMappingElement, filterMapping);
        }

        private IEnumerable<PropertyMapping> ParsePropertyMappings(XElement refnumMapping)
        {
            // A single default FilterMapping, with a null id and null subitems, is shared by all
            // direct children of this element.
            return ParsePropertyMappings(refnumMapping, new FilterMapping());
        }

        private IEnumerable<PropertyMapping> ParsePropertyMappings(XElement parentOfPropertyMappings, FilterMapping filterMapping)
        {
            // The mappings are collected eagerly, unlike the outer iterator.
            var propertyMappings = new List<PropertyMapping>();
            foreach (var propMappingElement in parentOfPropertyMappings.Elements("PropertyMapping"))
            {
                int oldID;
                // An OldId that fails to parse is stored as -1, so the entry is kept instead of
                // being dropped.
                if (!SerializationHelpers.TryParseHexIdFromString(GetOptionalAttribute(propMappingElement, "OldId"), out oldID))
                {
                    oldID = -1;
                }
                var newName = GetOptionalAttribute(propMappingElement, "NewName");

                propertyMappings.Add(new PropertyMapping(oldID, newName, filterMapping));
            }
            return propertyMappings;
        }

        #endregion Parsers
    }
}
