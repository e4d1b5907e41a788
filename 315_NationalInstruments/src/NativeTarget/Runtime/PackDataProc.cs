using Google.FlatBuffers;
using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Represents a packing procedure.
    /// </summary>
    public unsafe delegate PackedDataOffset PackDataProc(
        FlatBufferBuilder builder,
        bool alwaysPackAsTable,
        void* buffer,
        object currentData);
}
