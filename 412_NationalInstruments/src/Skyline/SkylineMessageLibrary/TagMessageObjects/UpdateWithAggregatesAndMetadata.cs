namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains an array of values along with their timestamps and their aggregate values.
  /// </summary>
  public class UpdateWithAggregatesAndMetadata
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateWithAggregatesAndMetadata" /> class.
    /// </summary>
    [JsonConstructor]
    public UpdateWithAggregatesAndMetadata()
    {
    }

    /// <summary>
    /// Gets or sets tag metadata.
    /// </summary>
    [JsonProperty("tag")]
    public Tag Tag { get; set; }

    /// <summary>
    /// Gets or sets the most recent updated values of the tag in a list.
    /// </summary>
    [JsonProperty("updates")]
    public List<TimestampedValueWithAggregate> Updates { get; set; }
  }
}
