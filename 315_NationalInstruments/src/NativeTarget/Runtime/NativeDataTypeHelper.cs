using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.DataTypes;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Isolate common helper functions so we don't need to put them on NativeDataType.
    /// </summary>
    public static class NativeDataTypeHelper
    {
        /// <summary>
        /// Gets a native data type for execution
        /// </summary>
        public static NativeDataType FromValriTorForExecution(ValriTor type, IJsonTypeSerialization serializer)
        {
            // Always resolves against the execution library singleton, not the compilation one.
            return NativeDataType.FromValriTor(type, serializer, NativeRuntimeExecutionLibrary.Instance);
        }

        /// <summary>
        /// Get the External Data Type Kind from native Data Type
        /// </summary>
        /// <param name="nativeDataType">Native data type</param>
        public static ExternalDataTypeKind ExternalDataTypeKind(this NativeDataType nativeDataType)
        {
            return NativeRuntimeExecutionLibrary.Instance.GetExternalDataTypeKind(nativeDataType);
        }

        /// <summary>
        /// Does the native data type contain an instance data class
        /// </summary>
        public static bool IsOrContainsUserDefinedClass(this NativeDataType nativeDataType)
        {
            return nativeDataType.IsOrContains(elementType => elementType.IsUserDefinedClass());
        }

        /// <summary>
        /// Does the native data type, or any array element or cluster element within it, satisfy the predicate
        /// </summary>
        public static bool IsOrContains(this NativeDataType nativeDataType, Func<NativeDataType, bool> predicate)
        {
            // Checks the type itself first, then recurses through array elements and each cluster
            // field; other types stop here.
            if (predicate(nativeDataType)) { return true; }

            if (nativeDataType.IsArrayType())
            { 
                // Arrays have a single element type at index zero.
                return nativeDataType.GetElementType(0).IsOrContains(t => predicate(t));
            }
            // Cluster field counts come from the native library because they are not exposed on
            // the type itself.
            if (nativeDataType.NativeTypeCode == NativeTypeCode.clusterCode)
            {
                
                uint elementCount = NativeRuntimeExecutionLibrary.Instance.GetNativeDataTypeNumberOfElements(nativeDataType);
                for (int i = 0; i < elementCount; i++)
                {
                    if (nativeDataType.GetElementType(i).IsOrContains(t => predicate(t)))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Is the native data type of code array or subarray
        /// </summary>
        public static bool IsArrayType(this NativeDataType nativeDataType)
        {
            return nativeDataType.NativeTypeCode == NativeTypeCode.arrayCode ||
                   nativeDataType.NativeTypeCode == NativeTypeCode.subArrayCode;
        }

        /// <summary>
        /// Is the native data type a user defined class
        /// </summary>
        public static bool IsUserDefinedClass(this NativeDataType nativeDataType)
        {
            // Both the refnum code and the user-defined class flavor must match.
            return (nativeDataType.NativeTypeCode == NativeTypeCode.refNumCode) &&
                   nativeDataType.RefnumFlavor == NativeDataLibrary.RefnumFlavor.UDClassInstRefnumKind;
        }
    }
}
