namespace NationalInstruments.Core
{
    /// <summary>
    /// Hands out pooled objects and takes them back.
    /// </summary>
    public interface IPooledAllocator<T> where T : class
    {
    }
}
