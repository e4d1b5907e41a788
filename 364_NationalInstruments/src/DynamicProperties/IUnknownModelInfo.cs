namespace NationalInstruments.DynamicProperties
{
  /// <summary>
  /// An interface that declares that a given object supports unknown model info.
  /// </summary>
  public interface IUnknownModelInfo
  {
    /// <summary>
    /// Gets the unknown model info object.
    /// </summary>
    UnknownModelInfo UnknownModelInfo { get; }

    /// <summary>
    /// Gets a value indicating whether can add parsed component.
    /// </summary>
    bool CanAddParsedComponent { get; }
  }
}
