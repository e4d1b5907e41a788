namespace NationalInstruments.Restricted.SystemManagement
{
  /// <summary>
  /// A node's matching status.
  /// </summary>
  internal enum NodeMatchingStatus
  {
    /// <summary>
    /// The node has not been visited.
    /// </summary>
    NotVisited,

    /// <summary>
    /// Node has been searched but was not matched.
    /// </summary>
    NotMatched,

    /// <summary>
    /// Node conclusively successfully matched with a target.
    /// </summary>
    Matched,

    /// <summary>
    /// Node matched, but ambiguously, with multiple targets.
    /// </summary>
    Ambiguous
  }
}
