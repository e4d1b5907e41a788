namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using System;
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains a value, with the timestamp when it was read, along
  /// with the aggregates values of the tag.
  /// </summary>
  public class TimestampedValueWithAggregate
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TimestampedValueWithAggregate" /> class.
    /// </summary>
    [JsonConstructor]
    public TimestampedValueWithAggregate()
    {
    }

    /// <summary>
    /// Gets or sets the timestamp associated with this value.
    /// </summary>
    [JsonProperty("timestamp")]
    public DateTime Timestamp { get; set; }

    /// <summary>
    /// Gets or sets the value associated with this timestamp.
    /// </summary>
    [JsonProperty("value")]
    public TypedValue Value { get; set; }

    /// <summary>
    /// Gets or sets the aggregate values of the tag.
    /// </summary>
    [JsonProperty("aggregates")]
    public AggregateValue Aggregates { get; set; }
  }
}
