namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// An interface for objects that wish to observe changes to the highlight state.
  /// </summary>
  public interface IObservePathHighlights
  {
    /// <summary>
    /// Called when the highlight state of a path changes.
    /// </summary>
    /// <param name="state">New highlight state</param>
    void OnHighlightChanged(bool state);
  }
}
