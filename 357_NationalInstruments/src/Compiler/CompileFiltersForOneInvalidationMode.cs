/*
 * Holds the filters for one invalidation mode and allocates the backing list only on the first
 * Add, so an unused bucket allocates no list.
 */
using System;
using System.Collections.Generic;
using static System.Array;

namespace NationalInstruments.Compiler
{
  internal sealed class CompileFiltersForOneInvalidationMode
  {
    private List<Func<CompileSpecification, bool>> _filters;
    /// <summary>
    /// Before any Add this yields a shared empty array; afterwards it yields the live list.
    /// </summary>
    public IReadOnlyList<Func<CompileSpecification, bool>> Filters => _filters ?? (IReadOnlyList<Func<CompileSpecification, bool>>)Empty<Func<CompileSpecification, bool>>();
    public CompileInvalidationMode Mode { get; }

    public CompileFiltersForOneInvalidationMode(CompileInvalidationMode mode)
    {
      _filters = null;
      Mode = mode;
    }

    public void Clear()
    {
      // Clearing keeps an allocated list for reuse; on a never-used bucket it does nothing.
      _filters?.Clear();
    }

    public void Add(Func<CompileSpecification, bool> filter)
    {
      GetOrCreateFilters().Add(filter);
    }

    private List<Func<CompileSpecification, bool>> GetOrCreateFilters()
    {
      return _filters ??= new List<Func<CompileSpecification, bool>>();
    }

    public bool Any()
    {
      return Count > 0;
    }

    private int Count => _filters?.Count ?? 0;
  }
}
