using NationalInstruments.Compiler;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    public static class ExtendedQualifiedNameExtensionsForRemote
    {
        /// <summary>
        /// The return value = 4 + SerializationHelpers.GetEncodedStringSize(dfirRootNameString), where dfirRootNameString is from "ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(extendedQualifiedName)".
        /// </summary>
        public static uint GetTotalFlattenedBinarySizeForRTProtocol(this ExtendedQualifiedName extendedQualifiedName)
        {
            // Example: for a root name whose encoded size is 20 bytes, the total is 4 + 20 = 24.
            const int int32Size = 4; // To store the Endianness.

            // 1. Total Bytes of DFIR root name.
            string dfirRootNameString = ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(extendedQualifiedName);

            // 2. NumBytes in Encoded String.
            uint totalFlattenedBinarySize = (uint)(int32Size + SerializationHelpers.GetEncodedStringSize(dfirRootNameString));

            // The sum is computed as an int and then cast to uint.
            return totalFlattenedBinarySize;
        }

        /// <summary>
        /// Parses a DFIR root name in its runtime string form into an ExtendedQualifiedName.
        /// </summary>
        public static ExtendedQualifiedName ToExtendedQualifiedName(this string value)
        {
            // Expects the runtime string form that DfirRootNameToRuntimeString produces.
            return ExtendedQualifiedNameHelper.ParseDfirRootNameFromRuntimeString(value);
        }
    }
}
