namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains a subscription ID.
  /// </summary>
  public class SubscriptionValues
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="SubscriptionValues" /> class.
    /// </summary>
    [JsonConstructor]
    public SubscriptionValues()
    {
    }

    /// <summary>
    /// Gets or sets the subscription ID.
    /// </summary>
    [JsonProperty("subscriptionId")]
    public string SubscriptionId { get; set; }
  }
}
