namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// Http response data
  /// </summary>
  public class ResponseData
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="ResponseData"/> class
    /// </summary>
    [JsonConstructor]
    public ResponseData()
    {
    }

    /// <summary>
    /// Gets or sets the status code
    /// </summary>
    [JsonProperty("statusCode")]
    public int StatusCode { get; set; }

    /// <summary>
    /// Gets or sets the content type
    /// </summary>
    [JsonProperty("contentType")]
    public string ContentType { get; set; }

    /// <summary>
    /// Gets or sets additional response headers
    /// </summary>
    [JsonProperty("headers")]
    public List<KeyValuePair> Headers { get; set; }

    /// <summary>
    /// Gets or sets the execution context outputs
    /// </summary>
    [JsonProperty("outputs")]
    public Dictionary<string, string> Outputs { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the response has a body
    /// </summary>
    [JsonProperty("hasResponseBody")]
    public bool HasResponseBody { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the response has binary outputs
    /// </summary>
    [JsonProperty("hasBinaryOutputs")]
    public bool HasBinaryOutputs { get; set; }
  }
}
