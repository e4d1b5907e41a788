namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
  using Newtonsoft.Json;

  /// <summary>
  /// Http request body for web service requests
  /// </summary>
  public class HttpRequestRequestBody
  {
    /// <summary>
    /// Gets or sets the request id
    /// </summary>
    [JsonProperty("requestId")]
    public string RequestId { get; set; }

    /// <summary>
    /// Gets or sets the request data
    /// </summary>
    [JsonProperty("request")]
    public RequestData Request { get; set; }

    /// <summary>
    /// Gets or sets the body size
    /// </summary>
    [JsonProperty("bodySize")]
    public string BodySize { get; set; }
  }
}
