using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;
using System.IO;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
    /// <summary>
    /// Interface for a part in an HTTP request.
    /// </summary>
    public interface IHttpRequestPart
    {
        /// <summary>
        /// Gets the <see cref="FormPartMetadata"/> for the part.
        /// </summary>
        FormPartMetadata Metadata { get; }

        /// <summary>
        /// Buffers the request part as a binary.
        /// </summary>
        /// <returns>The buffered data.</returns>
        byte[] BufferBinaryData();

        /// <summary>
        /// Buffers and deserializes the JSON part.
        /// </summary>
        /// <typeparam name="TData">The type to deserialize the data to.</typeparam>
        /// <returns>The deserialized object of type T.</returns>
        TData BufferJsonData<TData>();

        /// <summary>
        /// Buffers the part data as a UTF8 encoded string.
        /// </summary>
        /// <returns>The data as a string.</returns>
        string BufferUtf8Data();

        /// <summary>
        /// Gets a <see cref="Stream"/> of the part.
        /// </summary>
        /// <returns>A <see cref="Stream"/> containing the part of the request.</returns>
        Stream StreamData();
    }
}
