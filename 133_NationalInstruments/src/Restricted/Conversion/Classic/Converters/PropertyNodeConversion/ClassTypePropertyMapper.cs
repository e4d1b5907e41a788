/*
 * Converts a property of a user-defined class instance refnum, using mapping data prepared per
 * property item, into a one-element field path. The first entry whose name matches is used. The
 * owning class converter is asked first with the qualified name, and the entry's member mappings
 * are searched next for a name target. If neither gives a name, the original name is kept and the
 * result is marked NotSupported, so a path is always returned.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Converters.PropertyNodeConversion;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.SourceMapping;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters.PropertyNodeConversion
{
    /// <summary>
    /// Maps properties from old classic classes to new web classes.
    /// </summary>
    internal class ClassTypePropertyMapper : PropertyItemMapper
    {
        private readonly IEnumerable<ClassPropertyMappingData> _properties;

        /// <summary>
        /// Builds a mapping between properties.
        /// </summary>
        /// <param name="classProperties">The mapping data for each property.</param>
        public ClassTypePropertyMapper(IEnumerable<ClassPropertyMappingData> classProperties)
        {
            // Throws on a null sequence; an empty one is allowed and makes every property fall
            // through to NotSupported.
            Verifier.VerifyArgumentIsNotNull(classProperties, "classProperties");

            _properties = classProperties;
        }

        public override PropertyPathConversionInfo MapProperty(PropItemInfo propertyItemInfo)
        {

            string propertyName = propertyItemInfo.PropertyItemName;
            string convertedName = null;
            PlaceholderPropertyPathReason reason = PlaceholderPropertyPathReason.None;


            // Only the first entry with an equal name counts; later entries with the same property
            // name are ignored.
            ClassPropertyMappingData mappingData = _properties.FirstOrDefault(property => property.PropertyName == propertyName);

            if (mappingData != null)
            {
                var qualifiedName = propertyItemInfo.QualifiedPropertyItemName;
                if (mappingData.OwningClassConverter != null)
                {
                    // A failed lookup forces convertedName back to null so the member-mapping
                    // fallback below still runs, whatever the out value held.
                    if (!mappingData.OwningClassConverter.TryGetConvertedPropertyName(qualifiedName, out convertedName))
                    {
                        convertedName = null;
                    }
                }

                // If we didn't convert through the init caches, try through the mappings
                if (convertedName == null && !mappingData.PropertyMappings.IsEmpty())
                {
                    var member = mappingData.PropertyMappings.FirstOrDefault(m => m.Name == propertyName);
                    if (member != null)
                    {
                        // A member whose target is not a PropertyNameTarget leaves convertedName
                        // null, which leads to the NotSupported case.
                        var target = member.Target as PropertyNameTarget;
                        convertedName = target?.PropertyName;
                    }
                }
            }

            // Example: property "Speed" with no entry, or with no usable name, converts to "Speed"
            // with reason NotSupported.
            if (convertedName == null)
            {
                convertedName = propertyName;
                reason = PlaceholderPropertyPathReason.NotSupported;
            }
            // The element is built with ValriTor.Unset and the Field kind, rather than from a bare
            // name string.
            return PropertyPathConversionInfo.CreatePropertyPathConversionInfo(new NationalInstruments.Dfir.PropertyPath(new[] { new PropertyPathElement(ValriTor.Unset, convertedName, ValriTorKind.Field) }), reason);
        }

        public override MappingTarget GetPropertyMappingTarget(PropItemInfo propertyItemInfo)
        {
            return null;
        }
    }

    /// <summary>
    /// Built per property item by PropertyNodeConverter, with PropertyMappings already narrowed to
    /// members named PropertyName; OwningClassConverter is null when the typedef name does not
    /// resolve to a conversion entry.
    /// </summary>
    internal sealed class ClassPropertyMappingData
    {
        public string PropertyName { get; }
        public ClassConverter OwningClassConverter { get; }
        /// <summary>
        /// May be empty.
        /// </summary>
        public IEnumerable<ClassMemberNameSource> PropertyMappings { get; }

        public ClassPropertyMappingData(string propertyName, ClassConverter owningClassConverter, IEnumerable<ClassMemberNameSource> propertyMappings)
        {
            PropertyName = propertyName;
            OwningClassConverter = owningClassConverter;
            PropertyMappings = propertyMappings;
        }
    }
}
