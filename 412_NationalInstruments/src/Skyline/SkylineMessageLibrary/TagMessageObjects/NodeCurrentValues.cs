namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains node name and the current tag values.
  /// </summary>
  public class NodeCurrentValues
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="NodeCurrentValues" /> class.
    /// </summary>
    [JsonConstructor]
    public NodeCurrentValues()
    {
    }

    /// <summary>
    /// Gets or sets the node name.
    /// </summary>
    [JsonProperty("nodeName")]
    public string NodeName { get; set; }

    /// <summary>
    /// Gets or sets the current values of the tag.
    /// </summary>
    [JsonProperty("currentValues")]
    public List<CurrentValues> CurrentValues { get; set; }
  }
}
