using NationalInstruments.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Restricted.RuntimeSerialization
{
    /// <summary>
    /// Represents the set of all known <see cref="TypeConverter"/> exports
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Export(typeof(TagValueConverterImports))]
    [Foundation.Preserve(AllMembers = true)]
    public class TagValueConverterImports : IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Keyed by each export's ConvertedTypeTag; built once in OnImportsSatisfied, so lookups
        /// before imports are satisfied find a null field.
        /// </summary>
        private Dictionary<string, Lazy<TypeConverter, ITypeConverterTagMetadata>> _converterDictionary;
        /// <summary>
        /// Cache of runtime type to converter, filled lazily by FindTypeConverter(object);
        /// concurrent because lookups may run on several threads.
        /// </summary>
        private ConcurrentDictionary<Type, Lazy<TypeConverter, ITypeConverterTagMetadata>> _serializerDictionary;

        /// <summary>
        /// Gets or sets a collection of all <see cref="TypeConverter"/> with metadata that manages how to convert an object to and from its text representation
        /// </summary>
        [ImportMany]
        public IEnumerable<Lazy<TypeConverter, ITypeConverterTagMetadata>> TypeConverters
        {
            get; set;
        }

        /// <summary>
        /// Find the <see cref="TypeConverter"/> associated with the stored type name
        /// </summary>
        /// <param name="typeName">The tag representing the type of the value's type</param>
        /// <returns>A <see cref="TypeConverter"/> that can convert the given type.</returns>
        public Lazy<TypeConverter, ITypeConverterTagMetadata> FindTypeConverter(string typeName)
        {
            // A missing tag leaves serializer null, so callers get null rather than an exception.
            _converterDictionary.TryGetValue(typeName, out var serializer);
            return serializer;
        }

        /// <summary>
        /// Finds a converter by the value's runtime type, checking the cache before scanning all
        /// exports.
        /// </summary>
        public Lazy<TypeConverter, ITypeConverterTagMetadata> FindTypeConverter(object value)
        {
            if(value == null) return null;

            var type = value.GetType();
            if (!_serializerDictionary.TryGetValue(type, out var typeConverter))
            {
                // The first export in import order whose ConvertedType matches wins.
                typeConverter = TypeConverters.FirstOrDefault(converter => TypeHelpers.MatchesTypeName(value.GetType(), converter.Metadata.ConvertedType));

                // Misses are not cached, so a type with no converter is rescanned on every call.
                if (typeConverter != null)
                {
                    _serializerDictionary[type] = typeConverter;
                }
            }

            return typeConverter;
        }

        /// <summary>
        /// Called after imports are satisfied.
        /// </summary>
        public void OnImportsSatisfied()
        {
            _converterDictionary = new Dictionary<string, Lazy<TypeConverter, ITypeConverterTagMetadata>>();
            _serializerDictionary = new ConcurrentDictionary<Type, Lazy<TypeConverter, ITypeConverterTagMetadata>>();
            foreach(var typeConverter in TypeConverters)
            {
                // When two exports share a tag, the later one replaces the earlier.
                _converterDictionary[typeConverter.Metadata.ConvertedTypeTag] = typeConverter;
            }
        }
    }
}
