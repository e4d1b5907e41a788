namespace NationalInstruments.Core
{
    /// <summary>
    /// A service that can end a query result: services after it are not handed out once it has handled the query.
    /// </summary>
    public interface IChainedService
    {
        /// <summary>
        /// Returns whether this service handles queries for <typeparamref name="T"/> alone.
        /// </summary>
        bool GetHandled<T>();
    }
}
