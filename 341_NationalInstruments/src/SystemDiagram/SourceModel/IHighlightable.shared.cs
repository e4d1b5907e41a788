namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A node that can be highlighted and tells attached observers when its highlight changes.
    /// </summary>
    internal interface IHighlightable
    {
        /// <summary>
        /// Gets or sets whether node is highlighted.
        /// </summary>
        bool Highlight { get; set; }

        /// <summary>
        /// Attach observer to watchdog list.
        /// </summary>
        /// <param name="observer">Observer.</param>
        void AttachObserver(IObservePathHighlights observer);
    }
}
