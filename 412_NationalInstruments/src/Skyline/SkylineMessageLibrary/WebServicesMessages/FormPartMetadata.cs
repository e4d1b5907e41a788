namespace NationalInstruments.Skyline.SkylineMessageLibrary.WebServicesMessages
{
  using Newtonsoft.Json;

  /// <summary>
  /// Metadata for parameters whose type is 'Part'
  /// </summary>
  public class FormPartMetadata
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="FormPartMetadata"/> class.
    /// </summary>
    [JsonConstructor]
    public FormPartMetadata()
    {
    }

    /// <summary>
    /// Gets or sets the submitted form field name.
    /// </summary>
    [JsonProperty("fieldName")]
    public string FieldName { get; set; }

    /// <summary>
    /// Gets or sets the file name as reported by the client.
    /// </summary>
    [JsonProperty("clientFileName")]
    public string ClientFileName { get; set; }

    /// <summary>
    /// Gets or sets the Content-Type header for this part.
    /// </summary>
    [JsonProperty("contentType")]
    public string ContentType { get; set; }

    /// <summary>
    /// Gets or sets the size in bytes for this part.
    /// </summary>
    [JsonProperty("size")]
    public long Size { get; set; }
  }
}
