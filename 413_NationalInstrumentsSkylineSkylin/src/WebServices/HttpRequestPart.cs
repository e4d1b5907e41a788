/*
 * Represents one part of a multipart request: its metadata plus a data stream that is created only
 * when first needed. The part can be read as a raw stream, or buffered into bytes, UTF-8 text or a
 * JSON-deserialized object. The buffering calls chain: BufferJsonData calls BufferUtf8Data, which
 * calls BufferBinaryData, which waits until the stream holds Metadata.Size bytes.
 */
using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;
using NationalInstruments.Skyline.SkylineUtilities.Http;
using System;
using System.IO;
using System.Text;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
  /// <summary>
  /// Representation of an HTTP request part.
  /// </summary>
  internal class HttpRequestPart : IHttpRequestPart
  {
    private readonly Lazy<RequestDataStream> _dataStream;

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpRequestPart"/> class.
    /// </summary>
    /// <param name="data"></param>
    /// <param name="dataStream"></param>
    public HttpRequestPart(FormPartMetadata data, Lazy<RequestDataStream> dataStream)
    {
      Metadata = data;
      _dataStream = dataStream;
    }

    /// <inheritdoc/>
    public FormPartMetadata Metadata { get; }

    /// <inheritdoc/>
    public byte[] BufferBinaryData()
    {
      int size;
      try
      {
        // The checked cast makes a size above int.MaxValue throw instead of wrapping to a negative
        // number. For example, 3,000,000,000 is reported as RequestDataTooLarge.
        size = checked((int)Metadata.Size);
      }
      catch (OverflowException e)
      {
        throw new SkylineException("Request data part is too large to buffer", WebServicesErrorCodes.RequestDataTooLarge, e);
      }
      var dataStream = _dataStream.Value;
      dataStream.WaitForAllData(size);
      return dataStream.BufferedData;
    }

    /// <inheritdoc/>
    public TData BufferJsonData<TData>()
    {
      return HttpUtility.DeserializeObject<TData>(BufferUtf8Data());
    }

    /// <inheritdoc/>
    public string BufferUtf8Data()
    {
      try
      {
        return Encoding.UTF8.GetString(BufferBinaryData());
      }
      catch (ArgumentException e)
      {
        throw new SkylineException("Unable to decode request part data as UTF-8", WebServicesErrorCodes.MalformedRequestEncoding, e);
      }
    }

    /// <inheritdoc/>
    public Stream StreamData()
    {
      // StreamData and the buffering methods share the same lazy stream. Whichever is called first
      // creates it, and later calls reuse that one instance.
      return _dataStream.Value;
    }
  }
}
