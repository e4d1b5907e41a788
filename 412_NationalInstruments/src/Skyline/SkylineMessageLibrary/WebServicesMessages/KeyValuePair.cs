namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
  using Newtonsoft.Json;

  /// <summary>
  ///   Represents key value pair
  /// </summary>
  public class KeyValuePair
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="KeyValuePair"/> class
    /// </summary>
    [JsonConstructor]
    public KeyValuePair()
    {
    }

    /// <summary>
    /// Gets or sets the name
    /// </summary>
    [JsonProperty("name")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the value
    /// </summary>
    [JsonProperty("value")]
    public string Value { get; set; }
  }
}
