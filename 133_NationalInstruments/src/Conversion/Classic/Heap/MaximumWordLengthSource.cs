namespace NationalInstruments.Conversion.Classic.Heap
{
  /// <summary>
  /// Maximum word length source
  /// </summary>
  public enum MaximumWordLengthSource
  {
    /// <summary>
    /// Target source
    /// </summary>
    Target,
    /// <summary>
    /// Local source
    /// </summary>
    Local
  }
}
