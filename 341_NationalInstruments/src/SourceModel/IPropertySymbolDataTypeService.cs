using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Provides the ability to obtain the data type of a parameter.
    /// </summary>
    public interface IPropertySymbolDataTypeService
    {
        /// <summary>
        /// Returns the data type of the parameter being described by the property descriptor
        /// </summary>
        /// <param name="content">The ISystemModelContent that owns the symbol with the required type</param>
        /// <param name="symbol">The symbol for a parameter to get the type for.</param>
        /// <returns>The data type of the parameter's datatype</returns>
        ValriTor GetDataType(ISystemModelContent content, DynamicPropertySymbol symbol);
    }
}
