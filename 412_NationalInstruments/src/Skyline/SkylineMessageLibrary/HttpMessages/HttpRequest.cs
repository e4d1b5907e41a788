namespace NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages
{
  using System;
  using System.Globalization;
  using MessageBus;

  /// <summary>
  /// Http request
  /// </summary>
  [Message(Name = "HttpRequest")]
  public class HttpRequest : RequestMessage
  {
    /// <summary>
    /// Name
    /// </summary>
    public const string Name = "HttpRequest";
    
    /// <summary>
    /// This routing parameter is passed to the base constructor, so every request built from
    /// method, uri and body is routed the same way.
    /// </summary>
    private const string RoutingParam = "Http";

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpRequest"/> class
    /// </summary>
    /// <param name="message">Generic message</param>
    public HttpRequest(GenericMessage message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="HttpRequest"/> class
    /// </summary>
    /// <param name="method">Method</param>
    /// <param name="uri">Uri</param>
    /// <param name="body">Body</param>
    public HttpRequest(HttpMethod method, string uri, byte[] body)
      : base(Name, "application/octet-stream", RoutingParam)
    {
      Method = method;
      Uri = uri;
      // A null body is stored as an empty array so that Body never returns null on a request built
      // by this constructor.
      Body = body ?? new byte[0];
    }

    /// <summary>
    /// Gets or sets the body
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
    /// Gets or sets the method
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public HttpMethod Method
    {
      // Method is stored as a string property and parsed back without regard to case. A missing
      // value or a name outside HttpMethod makes Enum.Parse throw when the property is read.
      get { return (HttpMethod)System.Enum.Parse(typeof(HttpMethod), GetStringProperty("Method"), true); }
      set { SetProperty("Method", Convert.ToString(value, CultureInfo.InvariantCulture)); }
    }

    /// <summary>
    /// Gets or sets the uri
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public string Uri
    {
      get { return GetStringProperty("Uri"); }
      set { SetProperty("Uri", Convert.ToString(value, CultureInfo.InvariantCulture)); }
    }

    /// <summary>
    /// Overriding the JSON handler because the data message body is serialized as base-64 and does not support converting to LabVIEW
    /// </summary>
    /// <returns>A blank array</returns>
    protected override byte[] GetMessageBodyAsBytes()
    {
      // An empty array is returned so the base class never tries to treat the raw binary body as
      // JSON. The real payload stays in BodyBytes.
      return new byte[0];
    }
  }
}
