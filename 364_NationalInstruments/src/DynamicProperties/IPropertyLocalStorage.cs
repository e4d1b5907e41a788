using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace NationalInstruments.DynamicProperties
{
    /// <summary>
    /// Stores property values locally on an object.
    /// </summary>
    public interface IPropertyLocalStorage
    {
        /// <summary>
        /// Tries to set a property value.
        /// </summary>
        bool TrySetValue(PropertySymbol symbol, object value);

        /// <summary>
        /// Tries to get a property value.
        /// </summary>
        bool TryGetValue(PropertySymbol symbol, out object value);

        /// <summary>
        /// Clears a property value.
        /// </summary>
        void ClearValue(PropertySymbol symbol);

        /// <summary>
        /// Determines whether a property value is set.
        /// </summary>
        bool IsSet(PropertySymbol symbol);

        /// <summary>
        /// Gets all property values that are set.
        /// </summary>
        IEnumerable<KeyValuePair<PropertySymbol, object>> AllSetPropertyValues { get; }

        /// <summary>
        /// Gets all property values.
        /// </summary>
        IEnumerable<KeyValuePair<PropertySymbol, object>> AllPropertyValues { get; }

        /// <summary>
        /// Gets the property values whose symbols match the given attributes.
        /// </summary>
        IEnumerable<KeyValuePair<PropertySymbol, object>> MatchingPropertyValues(PropertySymbolAttributes matchingAttributes, bool onlySetProperties);

        /// <summary>
        /// Gets the symbol to use when parsing the given name.
        /// </summary>
        PropertySymbol GetSymbolForParsing(XName symbolName);

        /// <summary>
        /// Gets the symbols defined for a type.
        /// </summary>
        IEnumerable<PropertySymbol> GetDefinedSymbolsForType(Type type);
    }
}
