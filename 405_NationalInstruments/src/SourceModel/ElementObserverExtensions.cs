namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Registers observers of one element with the notification manager of its model (written new for the editors of
    /// part 318, which observe the elements they show).
    /// </summary>
    public static class ElementObserverExtensions
    {
        /// <summary>Tells <paramref name="observer"/> of the changes of <paramref name="element"/> (its properties and
        /// components); nothing when the element is in no model.</summary>
        /// <param name="element">The element observed.</param>
        /// <param name="observer">The observer.</param>
        public static void AddObserver(this Element element, IModelObserver observer)
        {
            element.GetModelNotificationManager()?.AddObserver(element, observer);
        }

        /// <summary>Stops telling <paramref name="observer"/> of the changes of <paramref name="element"/>.</summary>
        /// <param name="element">The element observed.</param>
        /// <param name="observer">The observer.</param>
        public static void RemoveObserver(this Element element, IModelObserver observer)
        {
            element.GetModelNotificationManager()?.RemoveObserver(element, observer);
        }
    }
}
