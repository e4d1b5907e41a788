namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains an array of values along with their timestamps and their aggregate values.
  /// </summary>
  public class UpdateWithAggregates
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="UpdateWithAggregates" /> class.
    /// </summary>
    [JsonConstructor]
    public UpdateWithAggregates()
    {
    }

    /// <summary>
    /// Gets or sets the path to the tag whose values are updated.
    /// </summary>
    [JsonProperty("path")]
    public string Path { get; set; }

    /// <summary>
    /// Gets or sets the most recent updated values of the tag in a list.
    /// </summary>
    [JsonProperty("updates")]
    public List<TimestampedValueWithAggregate> Updates { get; set; }

    /// <summary>
    /// Gets or sets the workspace that the tag is in.
    /// </summary>
    [JsonProperty("workspace")]
    public string Workspace { get; set; }
  }
}
