namespace NationalInstruments.Skyline.SkylineMessageLibrary.TagMessageObjects
{
  using System.Collections.Generic;
  using Newtonsoft.Json;

  /// <summary>
  /// A data object that contains a set of tags as well as an inactivity timeout.
  /// </summary>
  public class Selection
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="Selection" /> class.
    /// </summary>
    [JsonConstructor]
    public Selection()
    {
    }

    /// <summary>
    /// Gets or sets the id of this selection.
    /// </summary>
    [JsonProperty("id")]
    public string Id { get; set; }

    /// <summary>
    /// Gets or sets the list of tags (and potentially folders) to which updates should be transmitted.
    /// </summary>
    [JsonProperty("searchPaths")]
    public List<string> SearchPaths { get; set; }

    /// <summary>
    /// Gets or sets the inactivity timeout in milliseconds.  If updates are not requested on this
    /// selection within this amount of time (since the selection or last subscription refresh), the
    /// subscription will be closed automatically.
    /// </summary>
    [JsonProperty("inactivityTimeout")]
    public int InactivityTimeout { get; set; }

    /// <summary>
    /// Gets or sets the workspace that the search paths exist in.
    /// </summary>
    [JsonProperty("workspace")]
    public string Workspace { get; set; }

    /// <summary>
    /// Gets or sets the owner of the selection, typically the destination
    /// of any updates on the selection.
    /// </summary>
    [JsonProperty("owner")]
    public string Owner { get; set; }
  }
}
