namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// Http request data
  /// </summary>
  public class RequestData
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="RequestData"/> class
    /// </summary>
    [JsonConstructor]
    public RequestData()
    {
    }

    /// <summary>
    /// Gets or sets the handler URI or path
    /// </summary>
    [JsonProperty("handler")]
    public string Handler { get; set; }

    /// <summary>
    /// Gets or sets the handler inputs
    /// </summary>
    [JsonProperty("inputs")]
    public Dictionary<string, string> Inputs { get; set; }

    /// <summary>
    /// Gets or sets the request headers
    /// </summary>
    [JsonProperty("headers")]
    public Dictionary<string, string> Headers { get; set; }

    /// <summary>
    /// Gets or sets the request variables
    /// </summary>
    [JsonProperty("variables")]
    public Dictionary<string, string> Variables { get; set; }

    /// <summary>
    /// Gets or sets the request privileges
    /// </summary>
    [JsonProperty("privileges")]
    public List<string> Privileges { get; set; }

    /// <summary>
    /// Gets or sets form data
    /// </summary>
    [JsonProperty("formData")]
    public List<KeyValuePair> FormData { get; set; }

    /// <summary>
    /// Gets or sets the message version (API version)
    /// </summary>
    [JsonProperty("messageVersion")]
    public int? MessageVersion { get; set; }
  }
}
