using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Represents an unpacking procedure that takes a packed cluster value and unpacks the data at
    /// the provided cluster index.
    /// </summary>
    internal unsafe delegate void UnpackFromClusterProc(void* buffer, PackedClusterValue packedCluster, int fieldIndex);
}
