namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains node name and tag path.
  /// </summary>
  public class NodeTagPath
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NodeTagPath" /> class.
    /// </summary>
    [JsonConstructor]
    public NodeTagPath()
    {
    }

    /// <summary>
    /// Gets or sets the node name.
    /// </summary>
    [JsonProperty("nodeName")]
    public string NodeName { get; set; }

    /// <summary>
    /// Gets or sets the tag path to the tag whose values are updated.
    /// </summary>
    [JsonProperty("tagPath")]
    public string TagPath { get; set; }
  }
}
