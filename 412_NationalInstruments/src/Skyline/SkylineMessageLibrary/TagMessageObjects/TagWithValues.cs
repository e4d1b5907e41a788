namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains all tag metadata along with the tag value and aggregates.
  /// </summary>
  public class TagWithValues
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TagWithValues" /> class.
    /// </summary>
    [JsonConstructor]
    public TagWithValues()
    {
    }

    /// <summary>
    /// Gets or sets tag metadata.
    /// </summary>
    [JsonProperty("tag")]
    public Tag Tag { get; set; }

    /// <summary>
    /// Gets or sets the most recent updated values of the tag.
    /// </summary>
    [JsonProperty("current")]
    public TimestampedValue Current { get; set; }

    /// <summary>
    /// Gets or sets the aggregate values of the tag.
    /// </summary>
    [JsonProperty("aggregates")]
    public AggregateValue Aggregates { get; set; }
  }
}
