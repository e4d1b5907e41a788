namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains the current value of a tag with its aggregates.
  /// </summary>
  public class CurrentValues
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CurrentValues" /> class.
    /// </summary>
    [JsonConstructor]
    public CurrentValues()
    {
    }

    /// <summary>
    /// Gets or sets the path to the tag whose values are updated.
    /// </summary>
    [JsonProperty("path")]
    public string Path { get; set; }

    /// <summary>
    /// Gets or sets the most recent updated value of the tag.
    /// </summary>
    [JsonProperty("current")]
    public TimestampedValue Current { get; set; }

    /// <summary>
    /// Gets or sets the aggregate values of the tag.
    /// </summary>
    [JsonProperty("aggregates")]
    public AggregateValue Aggregates { get; set; }

    /// <summary>
    /// Gets or sets the workspace that the tag is in.
    /// </summary>
    [JsonProperty("workspace")]
    public string Workspace { get; set; }
  }
}
