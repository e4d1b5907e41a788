/*
 * Carries the outcome of loading one compile cache entry. A successful result holds the entry, its
 * signature and the built package, while a failed one holds only a non-success load result with
 * the other three null. The constructor is private, so the two factories enforce these
 * combinations: Create requires a non-null entry and package but does not check the signature, and
 * CreateFailedEntry rejects Success.
 */
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler.Database;

internal struct DatabaseCacheEntry
{
    private DatabaseCacheEntry(
        CompileCacheEntry compileCacheEntry,
        CompileSignature compileSignature,
        IBuiltPackage builtPackage,
        CacheEntryLoadResult result)
    {
        CompileCacheEntry = compileCacheEntry;
        CompileSignature = compileSignature;
        BuiltPackage = builtPackage;
        LoadResult = result;
    }

    public static DatabaseCacheEntry Create(
        CompileCacheEntry compileCacheEntry,
        CompileSignature compileSignature,
        IBuiltPackage builtPackage)
    {
        Verifier.Verify(builtPackage != null, ExceptionGenerator.Argument, "builtPackage should not be null");
        Verifier.Verify(
            compileCacheEntry != null,
            ExceptionGenerator.Argument,
            "compileCacheEntry should not be null");
        return new DatabaseCacheEntry(compileCacheEntry, compileSignature, builtPackage, CacheEntryLoadResult.Success);
    }

    public static DatabaseCacheEntry CreateFailedEntry(CacheEntryLoadResult result)
    {
        Verifier.Verify(
            result != CacheEntryLoadResult.Success,
            ExceptionGenerator.Argument,
            $"This Create method should not be used for {CacheEntryLoadResult.Success}.");
        // All three members are null here, so callers must check LoadResult before reading them.
        return new DatabaseCacheEntry(compileCacheEntry: null, compileSignature: null, builtPackage: null, result);
    }

    internal CacheEntryLoadResult LoadResult { get; private set; }

    internal CompileCacheEntry CompileCacheEntry { get; private set; }

    internal CompileSignature CompileSignature { get; private set; }

    internal IBuiltPackage BuiltPackage { get; private set; }
}
