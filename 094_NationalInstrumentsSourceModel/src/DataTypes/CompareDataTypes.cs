/*
 * Decides whether a value of one IDataType can be copied into another by running ordered checks
 * and returning the first that matches as a CopyCompareResult. CompareTypesForCopy tries identity,
 * numeric pairs, arrays (recursing into element types) and upcasts, and then calls
 * ImplicitConversionExists, which searches the compiled types of both sides for an op_Implicit
 * operator. Because the first passing check decides the result, the order of the checks sets
 * precedence.
 */
using System.Linq;
using System.Reflection;

namespace NationalInstruments.SourceModel.DataTypes
{
    /// <summary>
    /// Class to perfrom data type comparison operates.
    /// </summary>
    public static class CompareDataTypes
    {
        /// <summary>
        /// Determines if a source type can be copied to a destination type.
        /// </summary>
        public static CopyCompareResult CompareTypesForCopy(IDataType sourceType, IDataType destinationType)
        {
            // identical types
            if (sourceType.Equals(destinationType))
            {
                // sourceType must not be null, since Equals is called on it before any other test.
                return CopyCompareResult.Identical;
            }

            // compatible numerics
            if (NumericDataTypeHelper.IsNumeric(sourceType) &&
                NumericDataTypeHelper.IsNumeric(destinationType))
            {
                // Any pair of numeric types counts as convertible here, so numeric pairs never
                // reach the implicit-operator search below.
                return CopyCompareResult.ConversionRequired;
            }
            
            // arrays
            if(sourceType.IsArray && destinationType.IsArray)
            {
                if(sourceType.GetArrayRank() == destinationType.GetArrayRank())
                {
                    // The element comparison is returned as is, so int[] to double[] yields
                    // ConversionRequired and string[,] to object[,] yields UpcastRequired.
                    return CompareTypesForCopy(sourceType.GetElementType(), destinationType.GetElementType());
                }
                else
                {
                    return CopyCompareResult.DimensionConflict;
                }
            }

            // upcast to object
            if (destinationType.Equals(BuiltinDataType.Object))
            {
                return CopyCompareResult.UpcastRequired;
            }
            
            // upcast to super type
            if (sourceType.IsSubclassOf(destinationType) ||
                (destinationType.IsInterface && sourceType.GetInterfaces().Contains(destinationType)))
            {
                return CopyCompareResult.UpcastRequired;
            }
            
            // implicit
            if (ImplicitConversionExists(sourceType, destinationType))
            {
                return CopyCompareResult.ConversionRequired;
            }

            // no dice
            return CopyCompareResult.TypeConflict;
        }
        
        /// <summary>
        /// Determines if an implicit conversion operator exists from the source type to the destination type. 
        /// </summary>
        public static bool ImplicitConversionExists(IDataType sourceType, IDataType destinationType)
        {
            // Public methods of the source's compiled type are scanned first, and the return and
            // parameter types must match the two compiled types exactly.
            foreach (MethodInfo methodInfo in sourceType.CompiledType.GetMethods())
            {
                if (methodInfo.Name == "op_Implicit" &&
                    methodInfo.ReturnType == destinationType.CompiledType &&
                    methodInfo.GetParameters().Length == 1 &&
                    methodInfo.GetParameters()[0].ParameterType == sourceType.CompiledType)
                {
                    return true;
                }
            }
            // C# lets a conversion operator be declared in either the source or the destination
            // type, so the destination is searched with the same test.
            foreach (MethodInfo methodInfo in destinationType.CompiledType.GetMethods())
            {
                if (methodInfo.Name == "op_Implicit" &&
                    methodInfo.ReturnType == destinationType.CompiledType &&
                    methodInfo.GetParameters().Length == 1 &&
                    methodInfo.GetParameters()[0].ParameterType == sourceType.CompiledType)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
