namespace NationalInstruments.SystemApi {
  
  /// <summary>
  /// Negative one means the requirement was not determined.
  /// </summary>
  public enum UniqueAliasRequirement
  {
     
    Unknown = -1,


    DuplicationAllowed = 0,

    /// <summary>
    /// Need a name that is unique against the names of all hardware known to the Scout database.
    /// </summary>
    RequireUniqueness = 1,

  }
}
