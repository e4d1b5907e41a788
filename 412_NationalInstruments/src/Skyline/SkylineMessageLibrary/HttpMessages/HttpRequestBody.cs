namespace NationalInstruments.Skyline.SkylineMessageLibrary.HttpMessages
{
  using Newtonsoft.Json;

  /// <summary>
  /// Http request body
  /// </summary>
  public class HttpRequestBody
  {
    /// <summary>
    /// Gets or sets the method
    /// </summary>
    [JsonProperty("method")]
    public HttpMethod Method { get; set; }

    /// <summary>
    /// Gets or sets the uri
    /// </summary>
    [JsonProperty("uri")]
    public string Uri { get; set; }
  }
}
