using System;
using System.Collections.Generic;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget
{
    /// <summary>
    /// Provides access to non-documented interfaces of the LabVIEW Execution library.
    /// </summary>
    public sealed class NativeExecutionLibraryRestricted
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NativeExecutionLibraryRestricted"/> class.
        /// </summary>
        private NativeExecutionLibraryRestricted()
        {
        }

        /// <summary>
        /// Gets the map from signal Uid to wire information.
        /// </summary>
        /// <param name="flattenedVI">The flattened VI which contains the map.</param>
        /// <returns>
        /// A dictionary, where the key is the signal Uid and the value is the wire information.
        /// </returns>
        public static IDictionary<Uid, WireInfo> GetSignalUidToWireInfo(NativeFlattenedObjectBuffer flattenedVI)
        {
            // All members forward to the shared NativeExecutionLibrary instance; the private
            // constructor keeps this class static in use.
            return NativeExecutionLibrary.Instance.GetSignalUidToWireInfo(flattenedVI);
        }

        /// <summary>
        /// Copies the given TDR into a flattened format.
        /// </summary>
        /// <param name="nativeType">Type of the native.</param>
        /// <param name="sourceTdrDataPointer">The source TDR data pointer.</param>
        public static byte[] FlattenTdrData(NativeDataType nativeType, IntPtr sourceTdrDataPointer)
        {
            // The pointer must refer to TDR data laid out for the given type.
            return NativeExecutionLibrary.Instance.FlattenTdrData(nativeType, sourceTdrDataPointer);
        }

        /// <summary>Frees the given data buffer</summary>
        /// <param name="nativeType"> The generic type pointer. </param>
        /// <param name="tdrDataBuffer"> The data buffer. </param>
        public static void FreeTdrDataBuffer(NativeDataType nativeType, IntPtr tdrDataBuffer)
        {
            // The type should be the one the buffer was allocated with, since it describes the
            // data to free.
            NativeExecutionLibrary.Instance.FreeTdrDataBuffer(nativeType, tdrDataBuffer);
        }

        /// <summary>
        /// Gets the map from signal index to signal information.
        /// </summary>
        /// <param name="flattenedVI">The flattened VI that contains the map.</param>
        /// <returns>A dictionary, where the key is the signal index and the value is the signal information.</returns>
        public static IDictionary<SignalIndex, SignalInfo> GetSignalIndexToSignalInfo(NativeFlattenedObjectBuffer flattenedVI)
        {
            return NativeExecutionLibrary.Instance.GetSignalIndexToSignalInfo(flattenedVI);
        }

        /// <summary>
        /// Gets the map from source Uid to string identifier.
        /// </summary>
        /// <param name="flattenedVI">The flattened VI that contains the map.</param>
        /// <returns>A dictionary, where the key is the source uid and the value is the string identifier.</returns>
        public static IDictionary<Uid, string> GetSourceUidToStringIdentifier(NativeFlattenedObjectBuffer flattenedVI)
        {
            return NativeExecutionLibrary.Instance.GetSourceUidToStringIdentifier(flattenedVI);
        }

        /// <summary>
        /// Gets the map from node Uid to before debug index.
        /// </summary>
        /// <param name="flattenedVI">The flattened VI that contains the map.</param>
        /// <returns>A dictionary containing the index mappings.</returns>
        public static IDictionary<Uid, DebugIndex> GetNodeUidToBeforeDebugIndex(NativeFlattenedObjectBuffer flattenedVI)
        {
            return NativeExecutionLibrary.Instance.GetNodeUidToBeforeDebugIndex(flattenedVI);
        }

        /// <summary>
        /// Gets the map from node after debug index to node Uid.
        /// </summary>
        /// <param name="flattenedVI">The flattened VI that contains the map.</param>
        /// <returns>
        /// A dictionary that assigns the indexes of the nodes whose after states we are about to step into.
        /// </returns>
        public static IDictionary<DebugIndex, Uid> GetNodeAfterDebugIndexToNodeUid(NativeFlattenedObjectBuffer flattenedVI)
        {
            return NativeExecutionLibrary.Instance.GetNodeAfterDebugIndexToNodeUid(flattenedVI);
        }

        /// <summary>
        /// Allocates a TDR buffer of the specified type.
        /// </summary>
        /// <param name="nativeType">Type of the native.</param>
        /// <param name="isChart"><c>true</c> if the allocation is for a chart binding</param>
        public static IntPtr AllocateTdrDataBuffer(NativeDataType nativeType, bool isChart)
        {
            // A buffer returned here is to be released through FreeTdrDataBuffer with the same
            // type.
            return NativeExecutionLibrary.Instance.AllocateTdrDataBuffer(nativeType, isChart);
        }

        /// <summary>
        /// Flattens the given data type into an array as non-variant with additional invariance requirements.
        /// </summary>
        /// <param name="context">The native LabVIEW context.</param>
        /// <param name="type">The type.</param>
        public static byte[] FlattenNativeDataType(NativeLVContext context, NativeDataType type)
        {
            // The cast throws InvalidCastException if the shared instance is not a
            // NativeDataLibrary; the same holds for every cast below.
            return ((NativeDataLibrary)NativeExecutionLibrary.Instance).FlattenNativeDataType(context, type);
        }

        /// <summary>
        /// Flattens the given data type into array of bytes as a typed variant.
        /// </summary>
        /// <param name="context">The native LabVIEW context.</param>
        /// <param name="type">The type.</param>
        /// <param name="majorApplicationVersion">The applications LabVIEW major version</param>
        /// <returns>Returns the newly created flattened type.</returns>
        public static byte[] FlattenNativeDataTypeAsVariant(NativeLVContext context, NativeDataType type, int majorApplicationVersion)
        {
            // The major version is passed through to the library unchanged.
            return ((NativeDataLibrary)NativeExecutionLibrary.Instance).FlattenNativeDataTypeAsVariant(context, type, majorApplicationVersion);
        }

        /// <summary>
        /// Unflattens data directly into the tdrData.
        /// </summary>
        /// <param name="rawData">The unflattened TDR</param>
        /// <param name="flattenedTdrDataSize">Size of the flattened data.</param>
        /// <param name="chartInfoTableEntryCount">The count of chart info entries to allocate</param>
        /// <param name="nativeType">Type of the native data.</param>
        /// <param name="destinationTdrDataPointer">The destination address to copy the tdr data</param>
        public static void UnflattenDataToTdrDataPointer(byte[] rawData, int flattenedTdrDataSize, int chartInfoTableEntryCount, NativeDataType nativeType, IntPtr destinationTdrDataPointer)
        {
            // The raw data is written straight to the destination pointer, which must already hold
            // space for the given type.
            NativeExecutionLibrary.Instance.UnflattenDataToTdrDataPointer(rawData, flattenedTdrDataSize, chartInfoTableEntryCount, nativeType, destinationTdrDataPointer);
        }

        /// <summary>
        /// Unflattens the given data into a native data type.
        /// </summary>
        /// <param name="context">The native LabVIEW context.</param>
        /// <param name="flattenedTdrData">The flattened tdr.</param>
        public static NativeDataType UnflattenNativeDataType(NativeLVContext context, byte[] flattenedTdrData)
        {
            // The returned type is disposable and callers own it, as the using blocks in
            // ValriTorFlattenerInterop show.
            return ((NativeDataLibrary)NativeExecutionLibrary.Instance).UnflattenNativeDataType(context, flattenedTdrData);
        }

        /// <summary>
        /// Extracts a native data type from the given flattened variant.
        /// </summary>
        /// <param name="context">The native LabVIEW context.</param>
        /// <param name="flattenedVariant">The flattened variant.</param>
        public static NativeDataType ExtractNativeDataTypeFromFlattenedVariant(NativeLVContext context, byte[] flattenedVariant)
        {
            return ((NativeDataLibrary)NativeExecutionLibrary.Instance).ExtractNativeDataTypeFromFlattenedVariant(context, flattenedVariant);
        }

        /// <summary>
        /// Creates the Native Data Type from JSON encoded flat type descriptor from the given data type and top level type name string.
        /// </summary>
        /// <param name="jsonEncodedTdr">The flat type descriptor (json-encoded).</param>
        /// <param name="topLevelTypeName">The top level type name.</param>
        /// <param name="context">A context to use when compiling the data</param>
        public static NativeDataType CreateNativeDataTypeFromJsonFlatTdr(string jsonEncodedTdr, string topLevelTypeName, NativeLVContext context)
        {
            // The context is forwarded so type compilation uses it.
            return ((NativeDataLibrary)NativeExecutionLibrary.Instance).CreateNativeDataTypeFromJsonFlatTdrWithContext(jsonEncodedTdr, topLevelTypeName, context);
        }
    }
}
