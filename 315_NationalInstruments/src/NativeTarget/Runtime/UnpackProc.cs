using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Represents an unpacking procedure
    /// </summary>
    internal unsafe delegate void UnpackProc(void* buffer, IUnpackingSource packedData);
}
