using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.SourceModel.Modeling.Parsing
{
    /// <summary>
    /// Provides a set of static methods and properties for working with Type objects.
    /// </summary>
    public static class TypeExtensionMethods
    {
        /// <summary>
        /// Creates an array type.
        /// This method will create a one dimensional array is rank is less than two.
        /// </summary>
        /// <param name="elementType">Type of the elements in the new array type.</param>
        /// <param name="rank">Rank of the new array type.</param>
        /// <returns>The new array type.</returns>
        public static Type CreateArrayDataType(this Type elementType, int rank)
        {
            Type arrayType = null;
            if(elementType != null)
            {
                if(rank > 1)
                {
                    arrayType = elementType.MakeArrayType(rank);
                }
                else
                {
                    arrayType = elementType.MakeArrayType();
                }
            }
            return arrayType;
        }
    }

    public static class IDataTypeArrayExtension
    {
        /// <summary>
        /// For arrays, Gets the element type. Otherwise returns itself. It also can handle null.
        /// </summary>
        public static IDataType GetInnerTypeIfExists(this IDataType type)
        {
            if (type == null) return null;
            return type.IsArray ? type.GetElementType() : type;
        }
    }
    
}
