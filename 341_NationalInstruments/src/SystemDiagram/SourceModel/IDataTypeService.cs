using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Describes which data types are allowed.
    /// </summary>
    public interface IDataTypeService
    {
        /// <summary>
        /// Returns the compatibility of the specified data type.
        /// </summary>
        PropertyTypeCompatibility IsCompatibleDataType(ValriTor dataType);

        /// <summary>
        /// Gets a value indicating whether array types are allowed.
        /// </summary>
        bool AllowArrayTypes { get; }

        /// <summary>
        /// Gets a value indicating whether variable size array types are allowed.
        /// </summary>
        bool AllowVariableSizeArrayTypes { get; }

        /// <summary>
        /// Gets a value indicating whether type definitions are allowed.
        /// </summary>
        bool AllowTypeDefinition { get; }

        /// <summary>
        /// Gets a value indicating whether multidimensional array types are allowed.
        /// </summary>
        bool AllowMultidimensionalArrayTypes { get; }

        /// <summary>
        /// Gets a value indicating whether complex fixed point types are allowed.
        /// </summary>
        bool AllowComplexFixedPoint { get; }
    }
}
