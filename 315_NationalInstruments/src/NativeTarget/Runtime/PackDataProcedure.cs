using Google.FlatBuffers;
using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Provides the means to pack data contained in a pointer to native data into FlatBuffers.
    /// </summary>
    /// <param name="builder">The buffer builder being updated.</param>
    /// <param name="alwaysPackAsTable">
    ///  Indicates whether to always pack the given data into the flatbuffer as a table. <see langword="true"/> to always
    ///  pack as a table; otherwise <see langword="false"/> to pack it as a struct if possible.
    /// </param>
    /// <param name="buffer">A pointer to the native data to pack into a flatbuffer.</param>
    /// <param name="dataUpdateState">The runtime state of this data item.</param>
    /// <returns>The packed data offset.</returns>
    public unsafe delegate PackedDataOffset PackDataProcedure(
        FlatBufferBuilder builder,
        bool alwaysPackAsTable,
        void* buffer,
        object currentData,
        NativeDataUpdateState dataUpdateState
    );
}
