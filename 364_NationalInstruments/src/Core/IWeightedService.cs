namespace NationalInstruments.Core
{
    /// <summary>
    /// A service that ranks itself against other services of the same kind in a query result.
    /// </summary>
    public interface IWeightedService
    {
        /// <summary>
        /// Returns the weight of this service when it is queried as <typeparamref name="T"/>.
        /// </summary>
        double GetWeight<T>();
    }
}
