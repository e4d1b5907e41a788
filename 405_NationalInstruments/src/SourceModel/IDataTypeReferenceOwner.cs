using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element that owns the data type held in one of its properties: the property's parser and serializer read and
    /// set the type through it.
    /// </summary>
    public interface IDataTypeReferenceOwner
    {
        /// <summary>
        /// Sets the data type held in a property.
        /// </summary>
        /// <param name="dataType">The data type.</param>
        /// <param name="symbol">The property.</param>
        void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol);

        /// <summary>
        /// Gets the data type held in a property.
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <returns>The data type.</returns>
        ValriTor GetOwnedDataType(PropertySymbol symbol);
    }
}
