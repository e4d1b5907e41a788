namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Receives the new highlight state of an observed node.
    /// </summary>
    internal interface IObservePathHighlights
    {
        /// <summary>
        /// Called when something changes.
        /// </summary>
        /// <param name="state">Changed state.</param>
        void OnHighlightChanged(bool state);
    }
}
