/*
 * Declares the database layer's small contracts: delegates that begin an atomic operation, fetch
 * ids for build specs and cache entries and check that an operation is still valid, plus load
 * result and insertion conflict enums.
 */
using System;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler.Database
{
    /// <summary>
    /// The returned IDisposable is the handle a caller disposes to end the atomic operation.
    /// </summary>
    internal delegate IDisposable BeginAtomicOperationFunction();

    internal enum CacheEntryLoadResult
    {
        Success,
        BuildSpecCannotBeFound,
        CacheEntryCannotBeFound,
        RevisionTokenMismatch,
        CodeDependenciesOutOfDate,
        NullBuiltPackage,
        Exception
    }

    internal delegate long GetBuildSpecIdFunction(BuildSpec buildSpec);

    internal delegate long GetCacheEntryIdFunction();

    internal interface IAggregableOperation
    {
        AggregateOperation CreateAggregateOperation(int initialCapacity);
    }

    internal enum InsertionConflictResolution
    {
        Default,
        Ignore,
        Replace
    }

    internal delegate bool IsOperationStillValidFunction();
}
