/*
 * Pairs the outcome of loading one compiled-code cache entry with its data: a successful load
 * carries the cache entry, its signature and the built package, while a failure carries only a
 * CacheEntryLoadResult and null data. The constructor is private, so Create and CreateFailedEntry
 * are the only ways to fill it.
 */
using NationalInstruments.ExecutionFramework;


namespace NationalInstruments.Compiler
{
    // This type really only exists so that we the InterfaceCacheManager caches that implement IBuiltPackage
    // and the CompilerCacheAccessor is returning the correct combination of information for the given QName.
    internal struct DatabaseCacheEntry
    {
        /// <summary>
        /// Throws through Verifier if builtPackage or compileCacheEntry is null; compileSignature
        /// is not checked and may be null. LoadResult is always Success.
        /// </summary>
        public static DatabaseCacheEntry Create(CompileCacheEntry compileCacheEntry, CompileSignature compileSignature, IBuiltPackage builtPackage)
        {
            Verifier.Verify(builtPackage != null, ExceptionGenerator.Argument, "builtPackage should not be null");
            Verifier.Verify(compileCacheEntry != null, ExceptionGenerator.Argument, "compileCacheEntry should not be null");

            return new DatabaseCacheEntry(compileCacheEntry, compileSignature, builtPackage, CacheEntryLoadResult.Success);
        }

        /// <summary>
        /// Refuses Success, so an entry made here never claims a load while holding null data.
        /// </summary>
        public static DatabaseCacheEntry CreateFailedEntry(CacheEntryLoadResult result)
        {
            Verifier.Verify(result != CacheEntryLoadResult.Success, ExceptionGenerator.Argument, string.Format("This Create method should not be used for {0}.", CacheEntryLoadResult.Success));

            return new DatabaseCacheEntry(null, null, null, result);
        }

        private DatabaseCacheEntry(CompileCacheEntry compileCacheEntry, CompileSignature compileSignature, IBuiltPackage builtPackage, CacheEntryLoadResult result)
        {
            CompileCacheEntry = compileCacheEntry;
            CompileSignature = compileSignature;
            BuiltPackage = builtPackage;
            LoadResult = result;
        }

        /// <summary>
        /// Success is the enum's first member, so default(DatabaseCacheEntry) reports Success with
        /// all three data properties null.
        /// </summary>
        internal CacheEntryLoadResult LoadResult { get; private set; }

        internal CompileCacheEntry CompileCacheEntry { get; private set; }

        internal CompileSignature CompileSignature { get; private set; }

        internal IBuiltPackage BuiltPackage { get; private set; }
    }
}
