using System;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Helpful extensions for native data type for unit testing.
    /// </summary>
    public static class NativeDataTypeExtensions
    {
        /// <summary>
        /// Returns which custom data type kind the type represents.
        /// </summary>
        /// <param name="nativeDataType"></param>
        /// <returns></returns>
        public static ExternalDataTypeKind ExternalDataTypeKind(this NativeDataType nativeDataType)
        {
            // Goes through the shared library instance, not the library the type was created with.
            return NativeRuntimeExecutionLibrary.Instance.GetExternalDataTypeKind(nativeDataType);
        }

        /// <summary>
        /// Returns true if type contains user defined class.
        /// </summary>
        /// <param name="nativeDataType"></param>
        /// <returns></returns>
        public static bool IsOrContainsUserDefinedClass(this NativeDataType nativeDataType)
        {
            return nativeDataType.IsOrContains(elementType => elementType.IsUserDefinedClass());
        }

        /// <summary>
        /// Returns true if type is or contains any type that satisfied `typePredicate`.
        /// </summary>
        /// <param name="nativeDataType"></param>
        /// <param name="predicate"></param>
        /// <returns></returns>
        public static bool IsOrContains(this NativeDataType nativeDataType, Func<NativeDataType, bool> predicate)
        {
            // The type itself is tested first, so a matching array or cluster returns true without
            // looking inside it.
            if (predicate(nativeDataType))
            {
                return true;
            }

            if (nativeDataType.IsArrayType())
            {
                // Arrays and subarrays are searched through element type 0 only.
                return IsOrContains(nativeDataType.GetElementType(0), t => predicate(t));
            }

            // Only clusters recurse into several elements; every other type code is a leaf and
            // ends the search.
            if (nativeDataType.NativeTypeCode == NativeTypeCode.clusterCode)
            {
                uint numberOfElements = NativeRuntimeExecutionLibrary.Instance.GetNativeDataTypeNumberOfElements(nativeDataType);
                // A cluster with zero elements skips the loop and yields false; otherwise the loop
                // stops at the first matching element.
                for (int i = 0; i < numberOfElements; i++)
                {
                    if (IsOrContains(nativeDataType.GetElementType(i), t => predicate(t)))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns whether the provided data type is an array.
        /// </summary>
        /// <param name="nativeDataType"></param>
        /// <returns></returns>
        public static bool IsArrayType(this NativeDataType nativeDataType)
        {
            return nativeDataType.NativeTypeCode == NativeTypeCode.arrayCode ||
                   nativeDataType.NativeTypeCode == NativeTypeCode.subArrayCode;
        }

        /// <summary>
        /// Returns whether the provided data type is a user defined class.
        /// </summary>
        /// <param name="nativeDataType">Data type to check.</param>
        /// <returns>True if the data type is a user defiend class, otherwise false.</returns>
        public static bool IsUserDefinedClass(this NativeDataType nativeDataType)
        {
            // The type code check comes first, so RefnumFlavor is read only for refnum types.
            return nativeDataType.NativeTypeCode == NativeTypeCode.refNumCode &&
                   nativeDataType.RefnumFlavor == NativeDataLibrary.RefnumFlavor.UDClassInstanceRefnumKind;
        }
    }
}
