namespace NationalInstruments.Restricted.Conversion.Classic.Heap.Interfaces
{
    /// <summary>
    /// An object that retains binary heap data.
    /// </summary>
    internal interface IRetainBinaryHeapData
    {
        /// <summary>
        /// Sets the binary data.
        /// </summary>
        /// <param name="data">The data to retain.</param>
        void SetData(byte[] data);
    }
}
