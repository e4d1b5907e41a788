using System.Collections.ObjectModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the pairs IQueryValueProperty returns.

    /// <summary>
    /// A data type property, its current type and the value properties of that type.
    /// </summary>
    public sealed class ValueTypePropertyInformation
    {
        /// <summary>
        /// Creates the information of one data type property.
        /// </summary>
        public ValueTypePropertyInformation(PropertySymbol valueTypePropertySymbol, ValriTor valueType, Collection<PropertySymbol> valuePropertySymbols)
        {
            ValueTypePropertySymbol = valueTypePropertySymbol;
            ValueType = valueType;
            ValuePropertySymbols = valuePropertySymbols;
        }

        /// <summary>Gets the property holding the data type.</summary>
        public PropertySymbol ValueTypePropertySymbol { get; }

        /// <summary>Gets the data type.</summary>
        public ValriTor ValueType { get; }

        /// <summary>Gets the properties whose values have the data type.</summary>
        public Collection<PropertySymbol> ValuePropertySymbols { get; }
    }
}
