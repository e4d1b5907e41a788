namespace NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages
{
  using Newtonsoft.Json;

  /// <summary>
  /// Http response body
  /// </summary>
  public class HttpResponseBody
  {
    /// <summary>
    /// Gets or sets the status code
    /// </summary>
    [JsonProperty("statusCode")]
    public int StatusCode { get; set; }

    /// <summary>
    /// Gets or sets the content type
    /// </summary>
    [JsonProperty("httpContentType")]
    public string HttpContentType { get; set; }

    /// <summary>
    /// Gets or sets the headers
    /// </summary>
    [JsonProperty("httpHeaders")]
    public string HttpHeaders { get; set; }
  }
}
