namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
  /// <summary>
  /// An interface for things that can be highlighted
  /// </summary>
  internal interface IHighlightable
  {
    /// <summary>
    /// Highlights for the element
    /// </summary>
    bool Highlight { get; set; }

    /// <summary>
    /// Attaches the observer.
    /// </summary>
    /// <param name="observer">Observer to attach</param>
    void AttachObserver(IObservePathHighlights observer);
  }
}
