namespace NationalInstruments.Core
{
    /// <summary>
    /// Hands out pooled objects and takes them back.
    /// </summary>
    public interface IPooledAllocator<T> where T : class
    {
        /// <summary>
        /// Takes an object from the pool.
        /// </summary>
        IPooledObject<T> Allocate();

        /// <summary>
        /// Gives an object back to the pool.
        /// </summary>
        void Free(IPooledObject<T> objectWrapper);
    }
}
