/*
 * Maps each compile specification to a long id in a dictionary, and every access locks on that
 * dictionary. A specification that is not present reads as 0, and EnsureEntryExists stores 0 as a
 * placeholder without overwriting an existing id. BeginAtomicOperation holds the same monitor
 * until its result is disposed, so a caller can group several calls into one step.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace NationalInstruments.Compiler.Database;

internal sealed class CompileSpecificationToIdCache
{
    private readonly Dictionary<CompileSpecification, long> _idCache = new Dictionary<CompileSpecification, long>();
    public long GetId(CompileSpecification compileSpecification)
    {
        lock (_idCache)
        {
            // TryGetValue leaves id at 0 when the key is missing, so a missing key and a
            // placeholder from EnsureEntryExists both return 0 here; only Contains can tell them
            // apart.
            _idCache.TryGetValue(compileSpecification, out long id);
            return id;
        }
    }

    public void AddOrUpdate(CompileSpecification compileSpecification, long id)
    {
        lock (_idCache)
        {
            _idCache[compileSpecification] = id;
        }
    }

    internal void Remove(CompileSpecification compileSpecification)
    {
        lock (_idCache)
        {
            _idCache.Remove(compileSpecification);
        }
    }

    internal void EnsureEntryExists(CompileSpecification compileSpecification)
    {
        lock (_idCache)
        {
            if (!_idCache.TryGetValue(compileSpecification, out long id))
            {
                _idCache[compileSpecification] = 0;
            }
        }
    }

    internal bool Contains(CompileSpecification compileSpecification)
    {
        lock (_idCache)
        {
            return _idCache.ContainsKey(compileSpecification);
        }
    }

    /// <summary>
    /// Monitor is reentrant, so while this scope is held, the same thread can still call the other
    /// methods here without deadlocking; other threads wait until the returned object is disposed.
    /// </summary>
    internal IDisposable BeginAtomicOperation()
    {
        Monitor.Enter(_idCache);
        return new NationalInstruments.Core.DisposeAction(() =>
        {
            Monitor.Exit(_idCache);
        });
    }
}
