using System;

namespace NationalInstruments.Core
{
    /// <summary>
    /// An object taken from a pool; disposing it gives it back.
    /// </summary>
    public interface IPooledObject<T> : IDisposable where T : class
    {
    }
}
