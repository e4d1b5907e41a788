namespace NationalInstruments.DataValues
{
    /// <summary>
    /// How a lockable two-dimensional store is made.
    /// </summary>
    internal sealed partial class Array2DLockableDataStore<TData>
    {
        /// <summary>
        /// Creates a store over the array that <paramref name="wrapper"/> holds, locked through a helper; its size is that of the array.
        /// </summary>
        public Array2DLockableDataStore(NativeDataWrapperArray2D<TData> wrapper)
        {
            _helper = new LockableDataStoreHelper<TData[,]>(wrapper);
            Rows = _helper.Value.GetLength(0);
            Columns = _helper.Value.GetLength(1);
        }
    }
}
