namespace NationalInstruments.X3.DataLogExperiment.DataServices
{
    /// <summary>
    /// Defines the possible actions that can cause the CollectionChanged event on the DatalogModel's
    /// DataConfigurations collection to be raised.
    /// </summary>
    public enum DatalogModelCollectionChangedAction
    {
        /// <summary>
        /// Data points were added to a deferred dataset using its AddPoint method.  This is the
        /// only action that can be communicated that an observable collection does not itself
        /// encapsulate.
        /// </summary>
        AddDataPoints
    }
}
