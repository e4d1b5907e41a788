namespace NationalInstruments.Controls.Runtime
{
    using Google.FlatBuffers;
    using NationalInstruments.Core;
    using NationalInstruments.Core.FlatBuffers;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PackedData;

    /// <summary>
    /// The tree's event data as the desktop tree hands it on: packed data in shared memory.
    /// </summary>
    internal static partial class TreeControlRuntimeHelpers
    {
        /// <summary>
        /// Reads the packed data in the shared memory named by <paramref name="memoryId"/> (as TreeControl.GetSelectedDataAsync
        /// reads it) and unpacks it as <paramref name="typeDescriptor"/> into a managed value; null when there is no data or
        /// the panel's executable can't unpack it.
        /// </summary>
        public static object UnpackFromSharedMemoryIntoManagedObject(
            string memoryId,
            string typeDescriptor,
            IPackedDataExecutionSupport packedExecutable,
            IDotNetExecutionSupport dotNetExecutable)
        {
            if (string.IsNullOrEmpty(memoryId) || packedExecutable == null || dotNetExecutable == null)
            {
                return null;
            }

            using (var buffer = SharedMemoryBuffer.FromMemoryId(memoryId))
            using (var spanAllocator = new SpanAllocator(buffer.Buffer))
            {
                var packedData = PackedDataValue.GetRootAsPackedDataValue(new ByteBuffer(spanAllocator, 0));
                var nativeData = packedExecutable.UnpackToNativeBuffer(typeDescriptor, packedData);
                return dotNetExecutable.UnflattenToManagedData(typeDescriptor, nativeData);
            }
        }
    }
}
