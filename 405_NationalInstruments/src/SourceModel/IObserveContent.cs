namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): what the auto-removing content collections (341's ContentCollection,
    // ContentSet, ContentDictionary) implement, so that deleting a content they hold removes it from them; they register
    // with the tree's IdentifierDictionary for each content they hold.

    /// <summary>
    /// Observes content held by an element, and is told when that content is removed from the model.
    /// </summary>
    public interface IObserveContent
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
