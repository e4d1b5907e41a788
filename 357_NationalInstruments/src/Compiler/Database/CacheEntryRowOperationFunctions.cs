/*
 * Bundles three delegates, one to begin an atomic operation, one to check that an operation is
 * still valid and one to get a cache entry id, so derived types hand them on as one object.
 */
namespace NationalInstruments.Compiler.Database
{
    internal abstract class CacheEntryRowOperationFunctions
    {
        public BeginAtomicOperationFunction BeginAtomicOperation { get; }
        public IsOperationStillValidFunction IsStillValid { get; }
        public GetCacheEntryIdFunction GetCacheEntryId { get; }

        /// <summary>
        /// Each argument is stored as given, with no null check.
        /// </summary>
        public CacheEntryRowOperationFunctions(BeginAtomicOperationFunction beginAtomicInsertionFunction,
                                               IsOperationStillValidFunction isPreparedToInsertFunction,
                                               GetCacheEntryIdFunction getCacheEntryIdFunction)
        {
            BeginAtomicOperation = beginAtomicInsertionFunction;
            IsStillValid = isPreparedToInsertFunction;
            GetCacheEntryId = getCacheEntryIdFunction;
        }
    }
}
