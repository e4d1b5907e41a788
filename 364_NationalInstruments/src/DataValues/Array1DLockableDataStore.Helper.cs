namespace NationalInstruments.DataValues
{
    /// <summary>
    /// How a lockable one-dimensional store is made.
    /// </summary>
    public abstract partial class Array1DLockableDataStore<TSource, TData>
    {
        /// <summary>
        /// Creates a store over the value that <paramref name="helper"/> locks and holds.
        /// </summary>
        protected Array1DLockableDataStore(LockableDataStoreHelper<TSource> helper)
        {
            Helper = helper;
        }
    }
}
