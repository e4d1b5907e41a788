using Google.FlatBuffers;
using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Represents an object from which data can be unpacked
    /// </summary>
    internal interface IUnpackingSource
    {
        /// <summary>
        /// Returns packed data value that matches the type provided.
        /// </summary>
        /// <typeparam name="T">Packed data type to obtain.</typeparam>
        /// <returns>Packed data that matches the type provided, or <c>null</c> if the type does not match or this interface
        /// does not contain packed data.</returns>
        T? Value<T>() where T : struct, IFlatbufferObject;
    }
}
