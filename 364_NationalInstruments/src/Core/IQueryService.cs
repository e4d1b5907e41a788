namespace NationalInstruments.Core
{
    /// <summary>
    /// An object that can be asked for the services of a type that it holds.
    /// </summary>
    public interface IQueryService
    {
        /// <summary>
        /// Returns the services of type <typeparamref name="T"/> that this object holds or stands for.
        /// </summary>
        QueryResult<T> QueryService<T>() where T : class;
    }
}
