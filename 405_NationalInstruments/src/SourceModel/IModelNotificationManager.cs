namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Registers the observers of model changes.
    /// </summary>
    public interface IModelNotificationManager
    {
        /// <summary>Adds an observer.</summary>
        /// <param name="observer">The observer.</param>
        void AddObserver(IModelObserver observer);

        /// <summary>Removes an observer.</summary>
        /// <param name="observer">The observer.</param>
        void RemoveObserver(IModelObserver observer);

        /// <summary>Adds an observer of the changes of an element, or of the whole model for a null element.</summary>
        /// <param name="element">The element, or null.</param>
        /// <param name="observer">The observer.</param>
        void AddObserver(Element element, IModelObserver observer);

        /// <summary>Removes an observer of an element (or of the whole model for a null element).</summary>
        /// <param name="element">The element, or null.</param>
        /// <param name="observer">The observer.</param>
        void RemoveObserver(Element element, IModelObserver observer);

        /// <summary>Gets whether an observer observes an element (or the whole model for a null element).</summary>
        /// <param name="element">The element, or null.</param>
        /// <param name="observer">The observer.</param>
        /// <returns>Whether it does.</returns>
        bool IsObserver(Element element, IModelObserver observer);
    }
}
