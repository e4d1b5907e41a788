using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// This interface provides access to a filtered transaction cache manager.
    /// </summary>
    public interface IProvideFilteredTransactionCaches
    {
        /// <summary>
        /// Gets the <see cref="IRuleExecuteContext"/> associated with the transaction caches provided.
        /// </summary>
        IRuleExecuteContext Context { get; }

        /// <summary>
        /// Obtains an instance of the specified filter in the <see cref="RuleExecuteContextExtensions.Filters"/> collection that is assignable to the
        /// specified type. Returns null if none of the filters are assignable to the specified type.
        /// </summary>
        /// <typeparam name="T">The type of the <see cref="ITransactionCacheFilter"/> to return</typeparam>
        T QueryFilter<T>() where T : class;
    }
}
