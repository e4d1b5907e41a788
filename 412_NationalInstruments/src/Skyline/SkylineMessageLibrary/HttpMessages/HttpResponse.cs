namespace NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages
{
  using System;
  using System.Globalization;
  using MessageBus;
  using MessageBus.Interfaces;

  /// <summary>
  /// Http response
  /// </summary>
  [Message(Name = "HttpResponse")]
  public class HttpResponse : ResponseMessage
  {
    /// <summary>
    /// Name
    /// </summary>
    public const string Name = "HttpResponse";

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponse"/> class
    /// </summary>
    /// <param name="message">Generic message</param>
    public HttpResponse(GenericMessage message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponse"/>  class
    /// </summary>
    /// <param name="routingSource">Routing source</param>
    /// <param name="statusCode">Status code</param>
    /// <param name="httpContentType">Content Type</param>
    /// <param name="httpHeaders">Headers</param>
    /// <param name="body">Body</param>
    public HttpResponse(IRoutingSource routingSource, int statusCode,  string httpContentType, string httpHeaders, byte[] body)
        : base(Name, "application/octet-stream", routingSource.ReplyTo)
    {
      // The correlation id is copied from the routing source so the caller can match this response
      // to its request, and the reply-to address has already been passed to the base.
      CorrelationId = routingSource.CorrelationId;
      StatusCode = statusCode;
      HttpContentType = httpContentType;
      HttpHeaders = httpHeaders;
      // A null body becomes an empty array, as in HttpRequest, so Body is never null for a
      // response built from a status code.
      Body = body ?? new byte[0];
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpResponse"/> class
    /// </summary>
    /// <param name="routingSource">Routing Source</param>
    /// <param name="error">Error</param>
    public HttpResponse(IRoutingSource routingSource, Error error)
      : base(Name, "application/json", routingSource.ReplyTo)
    {
      // The error constructor uses a JSON content type and sets no status code, content type,
      // headers or body. Reading StatusCode on such a response depends on what GetIntProperty
      // returns when the property was never set.
      CorrelationId = routingSource.CorrelationId;
      Error = error;
    }

    /// <summary>
    /// Gets or sets the Body
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public byte[] Body
    {
      get
      {
        return BodyBytes;
      }

      set
      {
        BodyBytes = value;
      }
    }

    /// <summary>
    /// Gets or sets the status code
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public int StatusCode
    {
      get { return GetIntProperty("StatusCode"); }
      // The status code is stored as an invariant-culture string, for example 404 becomes "404",
      // so parsing it back does not depend on the machine's culture.
      set { SetProperty("StatusCode", Convert.ToString(value, CultureInfo.InvariantCulture)); }
    }

    /// <summary>
    /// Gets or sets the content type
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string HttpContentType
    {
      get { return GetStringProperty("HttpContentType"); }
      set { SetProperty("HttpContentType", Convert.ToString(value, CultureInfo.InvariantCulture)); }
    }

    /// <summary>
    /// Gets or sets the headers
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string HttpHeaders
    {
      get { return GetStringProperty("HttpHeaders"); }
      set { SetProperty("HttpHeaders", Convert.ToString(value, CultureInfo.InvariantCulture)); }
    }

    /// <summary>
    /// Overriding the JSON handler because the data message body is serialized as base-64 and does not support converting to LabVIEW
    /// </summary>
    /// <returns>A blank array</returns>
    protected override byte[] GetMessageBodyAsBytes()
    {
      // Returning an empty array keeps the binary body out of JSON and LabVIEW conversion, so the
      // payload travels only in BodyBytes.
      return new byte[0];
    }
  }
}
