namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): what the auto-removing content collections (ContentCollection,
    // ContentSet, ContentDictionary) implement, so that deleting a content they hold removes it from them.

    /// <summary>
    /// Observes content held by an element, and is told when that content is removed from the model.
    /// </summary>
    internal interface IObserveContent
    {
        /// <summary>
        /// Tells the observer that <paramref name="content"/> was removed.
        /// </summary>
        /// <param name="content">The removed content.</param>
        void ContentRemoved(Content content);

        /// <summary>
        /// Gets the element that owns the observer.
        /// </summary>
        Element ObserverOwner { get; }
    }
}
