namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using System;
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains a value, along with the timestamp when it was read.
  /// </summary>
  public class TimestampedValue
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="TimestampedValue" /> class.
    /// </summary>
    [JsonConstructor]
    public TimestampedValue()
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
  }
}
