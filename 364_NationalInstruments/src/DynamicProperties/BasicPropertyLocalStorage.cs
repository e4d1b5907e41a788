using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Local storage of property values for an owner that keeps its own values: each value set is kept by its symbol
    /// until it is cleared. Safe to use from several threads.
    /// </summary>
    public class BasicPropertyLocalStorage : IPropertyLocalStorage
    {
        private readonly Dictionary<PropertySymbol, object> _values = new Dictionary<PropertySymbol, object>();

        /// <summary>
        /// Stores the value of a property; the storage takes every value.
        /// </summary>
        public bool TrySetValue(PropertySymbol symbol, object value)
        {
            lock (_values)
            {
                _values[symbol] = value;
            }
            return true;
        }

        /// <summary>
        /// Gets the value stored for a property; false when none is.
        /// </summary>
        public bool TryGetValue(PropertySymbol symbol, out object value)
        {
            lock (_values)
            {
                return _values.TryGetValue(symbol, out value);
            }
        }

        /// <summary>
        /// Removes the value stored for a property.
        /// </summary>
        public void ClearValue(PropertySymbol symbol)
        {
            lock (_values)
            {
                _values.Remove(symbol);
            }
        }

        /// <summary>
        /// Gets whether a value is stored for a property.
        /// </summary>
        public bool IsSet(PropertySymbol symbol)
        {
            lock (_values)
            {
                return _values.ContainsKey(symbol);
            }
        }

        /// <summary>
        /// Gets the stored values.
        /// </summary>
        public IEnumerable<KeyValuePair<PropertySymbol, object>> AllSetPropertyValues
        {
            get
            {
                lock (_values)
                {
                    return _values.ToArray();
                }
            }
        }

        /// <summary>
        /// Gets the values of the properties this storage knows: those stored.
        /// </summary>
        public IEnumerable<KeyValuePair<PropertySymbol, object>> AllPropertyValues => AllSetPropertyValues;

        /// <summary>
        /// Gets the stored values whose symbols have all of <paramref name="matchingAttributes"/> for this owner.
        /// </summary>
        public IEnumerable<KeyValuePair<PropertySymbol, object>> MatchingPropertyValues(PropertySymbolAttributes matchingAttributes, bool onlySetProperties)
        {
            return AllSetPropertyValues.Where(pair => (pair.Key.GetMetadata(GetType()).Attributes & matchingAttributes) == matchingAttributes);
        }

        /// <summary>
        /// Gets the stored property of the given name, or null.
        /// </summary>
        public PropertySymbol GetSymbolForParsing(XName symbolName)
        {
            return AllSetPropertyValues.Select(pair => pair.Key).FirstOrDefault(symbol => symbol.FullyQualifiedName == symbolName);
        }

        /// <summary>
        /// Gets the stored properties that the given type owns.
        /// </summary>
        public IEnumerable<PropertySymbol> GetDefinedSymbolsForType(Type type)
        {
            return AllSetPropertyValues.Select(pair => pair.Key).Where(symbol => symbol.OwningType != null && symbol.OwningType.IsAssignableFrom(type));
        }
    }
}
