using NationalInstruments.Skyline.MessageBus;
using NationalInstruments.Skyline.MessageBus.Auth;
using NationalInstruments.Skyline.MessageBus.Interfaces;
using NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages;
using NationalInstruments.Skyline.SkylineUtilities.Http;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace NationalInstruments.Skyline.SkylineUtilities.WebServices
{
  /// <summary>
  /// Representation of an HTTP request.
  /// </summary>
  internal class HttpRequest : IDisposable, IHttpRequest
  {
    private readonly MessageService _messageService;
    private readonly Lazy<RequestDataStream> _dataStream;

    /// <summary>
    /// Null when the body's size is unknown; buffering then passes -1 as the expected size.
    /// </summary>
    private readonly ulong? _requestBodySize;
    private readonly CreateResponse _createResponse;
    private ResponseDataStream _responseStream;

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpRequest" /> class.
    /// </summary>
    /// <param name="messageService">
    /// Message service to respond to requests.
    /// </param>
    /// <param name="source">
    /// Destination for response messages.
    /// </param>
    /// <param name="requestId">
    /// Identifier of the request to which to respond.
    /// </param>
    /// <param name="data">
    /// The data associated with the request.
    /// </param>
    /// <param name="parts">
    /// Metadata describing the parts.
    /// </param>
    /// <param name="requestPartData">
    /// Callback to get request data stream for a part.
    /// </param>
    /// <param name="createResponse">
    /// Callback to create a response
    /// </param>
    /// <param name="authResult">
    /// Result of an authentication user-handler, if one was invoked.
    /// </param>
    public HttpRequest(
      MessageService messageService,
      IRoutingSource source,
      string requestId,
      RequestData data,
      List<FormPartMetadata> parts,
      Func<HttpRequest, int, RequestDataStream> requestPartData,
      CreateResponse createResponse,
      AuthResult authResult) : this(messageService, source, requestId, data, RequestDataType.Multipart, createResponse, authResult)
    {
      // Each part gets its own lazy stream; partIndex is copied per iteration so every closure
      // keeps its own index instead of sharing the loop variable.
      var partCount = parts.Count;
      var requestDataParts = new HttpRequestPart[partCount];
      for (int partNum = 0; partNum < partCount; partNum++)
      {
        var partIndex = partNum;
        // The part stream is requested from the callback only on first access and is not thread
        // safe, so a part must be read from one thread at a time.
        requestDataParts[partNum] = new HttpRequestPart(parts[partNum], new Lazy<RequestDataStream>(() => requestPartData(this, partIndex), isThreadSafe: false));
      }
      RequestDataParts = Array.AsReadOnly(requestDataParts);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpRequest"/> class for a request with a
    /// single body (none when its size is 0), fetched through requestData on first read.
    /// </summary>
    public HttpRequest(
      MessageService messageService,
      IRoutingSource source,
      string requestId,
      RequestData data,
      ulong? requestBodySize,
      Func<HttpRequest, RequestDataStream> requestData,
      CreateResponse createResponse,
      AuthResult authResult) : this(messageService, source, requestId, data, requestBodySize == 0 ? RequestDataType.None : RequestDataType.Simple, createResponse, authResult)
    {
      _requestBodySize = requestBodySize;
      _dataStream = new Lazy<RequestDataStream>(() => requestData(this), isThreadSafe: false);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpRequest"/> class.
    /// </summary>
    /// <param name="messageService">
    /// Message service to respond to requests.
    /// </param>
    /// <param name="source">
    /// Destination for response messages.
    /// </param>
    /// <param name="requestId">
    /// Identifier of the request to which to respond.
    /// </param>
    /// <param name="data">
    /// The data associated with the request.
    /// </param>
    /// <param name="requestDataType">
    /// Type of data associated with the request.
    /// </param>
    /// <param name="createResponse">
    /// Callback to create a response
    /// </param>
    /// <param name="authResult">
    /// Result of an authentication user-handler, if one was invoked.
    /// </param>
    private HttpRequest(
      MessageService messageService,
      IRoutingSource source,
      string requestId,
      RequestData data,
      RequestDataType requestDataType,
      CreateResponse createResponse,
      AuthResult authResult)
    {
      _messageService = messageService;
      RequestId = requestId;
      Data = data;
      RequestDataType = requestDataType;
      Source = source;
      AuthResult = authResult;
      _createResponse = createResponse;
    }

    /// <summary>
    /// Callback that creates a response and optionally opens a response stream.
    /// </summary>
    public delegate ResponseDataStream CreateResponse(HttpRequest request, HttpResponse response, bool streamResponse);

    /// <inheritdoc />
    public string RequestId { get; }

    /// <inheritdoc />
    public bool ResponseSent { get; private set; }

    /// <summary>
    /// Gets the destination for response messages.
    /// </summary>
    public IRoutingSource Source { get; }

    /// <inheritdoc />
    public AuthResult AuthResult { get; }

    /// <inheritdoc />
    public RequestData Data { get; }

    /// <inheritdoc />
    public IReadOnlyList<IHttpRequestPart> RequestDataParts { get; }

    /// <inheritdoc />
    public RequestDataType RequestDataType { get; }

    /// <inheritdoc />
    public byte[] BufferBinaryRequestData()
    {
      if (RequestDataType == RequestDataType.None)
      {
        return Array.Empty<byte>();
      }
      else if (RequestDataType == RequestDataType.Multipart)
      {
        // Multipart bodies have no single buffer; callers must read each entry of RequestDataParts
        // instead.
        throw new InvalidOperationException();  // we need to throw; they should iterate RequestDataParts
      }
      int size;
      try
      {
        // A size over int.MaxValue cannot fit one byte array, so the checked cast turns it into a
        // RequestDataTooLarge error; -1 means the size is unknown.
        size = (_requestBodySize != null) ? checked((int)_requestBodySize.Value) : -1;
      }
      catch (OverflowException e)
      {
        throw new SkylineException("Request data is too large to buffer", WebServicesErrorCodes.RequestDataTooLarge, e);
      }
      var dataStream = _dataStream.Value;
      // Blocks until the whole body has arrived before the buffered bytes are returned.
      dataStream.WaitForAllData(size);
      return dataStream.BufferedData;
    }

    /// <inheritdoc />
    public TData BufferJsonRequestData<TData>()
    {
      if (RequestDataType == RequestDataType.None)
      {
        // With no request data the result is the default of TData, for example null for reference
        // types and 0 for int.
        return default(TData);
      }
      return HttpUtility.DeserializeObject<TData>(BufferUtf8RequestData());
    }

    /// <inheritdoc />
    public string BufferUtf8RequestData()
    {
      if (RequestDataType == RequestDataType.None)
      {
        return string.Empty;
      }

      try
      {
        return Encoding.UTF8.GetString(BufferBinaryRequestData());
      }
      catch (ArgumentException e)
      {
        throw new SkylineException("Unable to decode request data as UTF-8", WebServicesErrorCodes.MalformedRequestEncoding, e);
      }
    }

    /// <inheritdoc />
    public void SendResponse(HttpResponse response)
    {
      if (response == null)
      {
        throw new ArgumentNullException(nameof(response));
      }

      // Only one response may be sent per request, whether by SendResponse or by StreamResponse.
      if (ResponseSent)
      {
        throw new InvalidOperationException();
      }

      if (_createResponse == null)
      {
        throw new InvalidOperationException();
      }

      _createResponse(this, response, false);
      // Marked sent only after the callback returns, so a callback that throws leaves the request
      // able to respond again.
      ResponseSent = true;
    }

    /// <inheritdoc />
    public Stream StreamRequestData()
    {
      if (_dataStream == null)
      {
        throw new InvalidOperationException();
      }

      return _dataStream.Value;
    }

    /// <inheritdoc />
    public Stream StreamResponse() =>
      StreamResponse(HttpStatusCode.OK, contentType: null, headers: null);

    /// <inheritdoc />
    public Stream StreamResponse(HttpStatusCode statusCode) =>
      StreamResponse(statusCode, contentType: null, headers: null);

    /// <inheritdoc />
    public Stream StreamResponse(HttpStatusCode statusCode, string contentType) =>
      StreamResponse(statusCode, contentType, headers: null);

    /// <inheritdoc />
    public Stream StreamResponse(HttpStatusCode statusCode, string contentType, IEnumerable<KeyValuePair<string, string>> headers)
    {
      // 204 and 205 are rejected up front because a stream implies a body.
      HttpResponse.AssertStatusAllowsResponseBody(statusCode);

      if (ResponseSent)
      {
        throw new InvalidOperationException();
      }

      if (_createResponse == null)
      {
        throw new InvalidOperationException();
      }

      // The response carries an empty body; content follows through the returned stream, which
      // this request owns and disposes.
      var response = new HttpResponse(statusCode, contentType, headers, Array.Empty<byte>());
      _responseStream = _createResponse(this, response, true);
      ResponseSent = true;
      return _responseStream;
    }

    /// <inheritdoc />
    public void ResetRequestTimeout()
    {
      ResetRequestTimeout(null);
    }

    /// <inheritdoc />
    public void ResetRequestTimeout(TimeSpan timeout)
    {
      // Fractional milliseconds are truncated, so 1.9 ms becomes 1.
      ResetRequestTimeout((int)timeout.TotalMilliseconds);
    }

    /// <summary>
    /// A null timeout asks to reset using the default duration rather than a new one.
    /// </summary>
    private void ResetRequestTimeout(int? timeout)
    {
      // We need to synchronously wait for the response to ensure that the timeout is actually reset when
      // the method is called. Otherwise, lost packets or other network delays could cause the subsequent
      // read or write operation to timeout. The REP/REQ sockets mandate an alternating read and write but
      // don't ensure read before/after/etc.

      var response = _messageService.PublishSynchronousMessage(new HttpRequestResetTimeoutRequest(Source, RequestId, timeout));
      // No reply is reported as a general request-handling error; a reply with an error is
      // rethrown as that error.
      if (response == null)
      {
        throw new SkylineException(new Error(WebServicesErrorCodes.ErrorHandlingRequest));
      }
      if (response.HasError)
      {
        throw new SkylineException(response.Error);
      }
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        _responseStream?.Dispose();

        // Checks IsValueCreated so disposing never creates a stream only to dispose it.
        if (_dataStream?.IsValueCreated ?? false)
        {
          _dataStream?.Value.Dispose();
        }
      }
    }

    /// <summary>
    /// Dispose of the request and associated data streams.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
    }
  }
}
