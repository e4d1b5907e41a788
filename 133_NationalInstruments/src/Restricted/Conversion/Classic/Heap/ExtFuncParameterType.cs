using NationalInstruments.Core;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Restricted.Conversion.Classic.Heap
{
    /// <summary>
    /// Base class for a parameter's type.
    /// </summary>
    abstract class ExtFuncParameterType
    {
        /// <summary>
        /// Compares two BaseTypes or any of its children if they are configured equal.
        /// 
        /// Two parameter types are equal if they have the same type and if they are of the 
        /// same type.
        /// </summary>
        /// <param name="parameterType">Parameter's type.</param>
        /// <param name="otherParameterType">Other Parameter's type.</param>
        /// <returns></returns>
        protected bool ParameterConfiguredTypesAreEqual(BaseType parameterType, BaseType otherParameterType)
        {
            // Comparing runtime types first makes the casts below safe, since both sides are then
            // the same class.
            if (parameterType.GetType() != otherParameterType.GetType())
            {
                return false;
            }

            ArrayType arrayType = parameterType as ArrayType;
            if (arrayType != null)
            {
                ArrayType otherType = (ArrayType)otherParameterType;

                // Only element type class and dimension count are compared; dimension sizes and
                // element type details are ignored, e.g. two 2-D arrays of the same element class
                // are equal.
                return arrayType.ElementType.GetType() == otherType.ElementType.GetType() &&
                    arrayType.Dimensions.Count == otherType.Dimensions.Count;
            }

            PointerToType pointerToType = parameterType as PointerToType;
            if (pointerToType != null)
            {
                PointerToType otherPointerToType = (PointerToType)otherParameterType;
                // Pointers compare recursively by pointee, so a pointer to a pointer to an array
                // follows through to the array rule.
                return ParameterConfiguredTypesAreEqual(pointerToType.ElementType, otherPointerToType.ElementType);
            }

            // Any other type is equal once the runtime types match.
            return true;
        }
    }
}
