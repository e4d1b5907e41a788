namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains an aggregated value of a tag. The value is aggregated over
  /// a time period.
  /// </summary>
  public class AggregateValue
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="AggregateValue" /> class.
    /// </summary>
    [JsonConstructor]
    public AggregateValue()
    {
    }

    /// <summary>
    /// Gets or sets the number of instances of this value.
    /// </summary>
    [JsonProperty("count")]
    public int Count { get; set; }

    /// <summary>
    /// Gets or sets the average of this value over the time period.
    /// </summary>
    [JsonProperty("avg")]
    public double Avg { get; set; }

    /// <summary>
    /// Gets or sets the minimum of this value over the time period.
    /// </summary>
    [JsonProperty("min")]
    public string Min { get; set; }

    /// <summary>
    /// Gets or sets the maximum of this value over the time period.
    /// </summary>
    [JsonProperty("max")]
    public string Max { get; set; }
  }
}
