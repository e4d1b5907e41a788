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
    }
}
