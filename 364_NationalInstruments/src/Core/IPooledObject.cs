using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An object taken from a pool; disposing it gives it back.
    /// </summary>
    public interface IPooledObject<T> : IDisposable where T : class
    {
        /// <summary>
        /// Gets the pooled object.
        /// </summary>
        T Value { get; }

        /// <summary>
        /// Gets the pool the object came from.
        /// </summary>
        IPooledAllocator<T> Allocator { get; }
    }
}
