/*
 * Describes a type whose instances are filled from heap tags, and builds the heap property list
 * for that type once. The Properties getter reads a static cache keyed by the type; on a miss it
 * reflects over the type's public properties and keeps those that carry both a tag-name attribute
 * and a data-type attribute. It creates one HeapProperty per tag-name attribute, and each context
 * attribute on a property adds a nested HeapClass for that property. CreateObject makes an
 * instance of the described type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Describes a class whose instances are filled from heap data.
    /// </summary>
    public class HeapClass
    {
        private static readonly object _thisLock = new object();
        /// <summary>
        /// Static, so every HeapClass for the same type shares one cached list; all reads and
        /// writes go through _thisLock because the dictionary is not built for concurrent writers.
        /// </summary>
        private static readonly Dictionary<Type, HeapPropertiesList> _heapClassTypeToPropertiesMap = new Dictionary<Type, HeapPropertiesList>();

        /// <summary>
        /// Initializes a new instance of the <see cref="HeapClass"/> class.
        /// </summary>
        /// <param name="heapClassType">The type of the heap class.</param>
        public HeapClass(Type heapClassType)
        {
            HeapClassType = heapClassType;
        }

        /// <summary>
        /// Gets or sets the type of the heap class.
        /// </summary>
        public Type HeapClassType { get; set; }

        /// <summary>
        /// Gets the heap properties of the heap class.
        /// </summary>
        public HeapPropertiesList Properties
        {
            get
            {
                HeapPropertiesList properties;
                // First lookup under the lock; the result is only written to the map while
                // holding the lock.
                bool found;
                lock (_thisLock)
                {
                    found = _heapClassTypeToPropertiesMap.TryGetValue(HeapClassType, out properties);
                }
                if (!found)
                {
                    lock (_thisLock)
                    {
                        // Checked again because another thread may have filled the entry between
                        // the two locked sections; without this the list would be built twice and
                        // the later write would replace the earlier one.
                        if (!_heapClassTypeToPropertiesMap.TryGetValue(HeapClassType, out properties))
                        {
                            properties = new HeapPropertiesList();
                            foreach (PropertyInfo propertyInfo in HeapClassType.GetProperties())
                            {
                                // Inherited attributes are excluded here. When a property has no
                                // tag-name attributes this yields an empty array, so the loop
                                // below adds nothing for it.
                                var tagNameAttributes = Attribute.GetCustomAttributes(propertyInfo, typeof(HeapTagNameAttribute), false) as HeapTagNameAttribute[];
                                var dataTypeAttribute = Attribute.GetCustomAttribute(propertyInfo, typeof(TagDataTypeAttribute)) as TagDataTypeAttribute;
                                if (tagNameAttributes != null && dataTypeAttribute != null)
                                {
                                    var specialParserAttribute = Attribute.GetCustomAttribute(propertyInfo, typeof(SpecialParserTypeAttribute)) as SpecialParserTypeAttribute;
                                    string contractName = specialParserAttribute?.SpecialParserContractName;
                                    Attribute[] contextAttributes = Attribute.GetCustomAttributes(propertyInfo, typeof(PropertyContextHeapClassAttribute));
                                    // Several tag-name attributes on one property give several
                                    // entries that share the data type, parser contract and
                                    // PropertyInfo; for example, two tag IDs mean two list entries
                                    // setting the same property.
                                    foreach (HeapTagNameAttribute tagNameAttribute in tagNameAttributes)
                                    {
                                        var heapProperty = new HeapProperty
                                        {
                                            Name = tagNameAttribute.ID,
                                            DataType = dataTypeAttribute.DataType,
                                            SpecialParserContractName = contractName,
                                            PropertyInfo = propertyInfo
                                        };
                                        foreach (var contextAttribute in contextAttributes.OfType<PropertyContextHeapClassAttribute>())
                                        {
                                            // A class ID listed twice in the context attributes
                                            // makes AddHeapClassForProperty throw, since it adds
                                            // to a dictionary.
                                            heapProperty.AddHeapClassForProperty(contextAttribute.ClassId, new HeapClass(contextAttribute.ClassType));
                                        }
                                        properties.Add(heapProperty);
                                    }
                                }
                            }
                            // Written only after the list is complete, so callers never receive a
                            // partly filled list from the cache.
                            _heapClassTypeToPropertiesMap[HeapClassType] = properties;
                        }
                    }
                }
                return properties;
            }
        }

        /// <summary>
        /// Creates an instance of the heap class.
        /// </summary>
        /// <returns>The new instance.</returns>
        public virtual object CreateObject()
        {
            // Needs a public parameterless constructor on HeapClassType; Activator throws
            // otherwise.
            return Activator.CreateInstance(HeapClassType);
        }
    }
}
