/*
 * Sorts compile-specification predicates into four buckets, one for each of the invalidation modes
 * InvalidateCompile, InvalidateDfir, DefinitionLoad and InvalidateCompileForNonUserEdit. Adding
 * and clearing go through a switch on the mode, and each bucket is a
 * CompileFiltersForOneInvalidationMode that creates its list only when first needed. Callers can
 * ask whether any bucket holds a filter, read one mode's filters, or walk all four buckets in a
 * fixed order.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
  internal sealed class CompileFilters
  {
    /// <summary>
    /// Built on the first call to GetFiltersForAllModes and then reused; this works because the
    /// bucket fields are readonly, so the array keeps referring to the live buckets.
    /// </summary>
    private CompileFiltersForOneInvalidationMode[] _filtersForAllModes;

    private readonly CompileFiltersForOneInvalidationMode _invalidateCompileFilters = new CompileFiltersForOneInvalidationMode(CompileInvalidationMode.InvalidateCompile);
    private readonly CompileFiltersForOneInvalidationMode _invalidateDfirFilters = new CompileFiltersForOneInvalidationMode(CompileInvalidationMode.InvalidateDfir);
    private readonly CompileFiltersForOneInvalidationMode _invalidateDefinitionLoadFilters = new CompileFiltersForOneInvalidationMode(CompileInvalidationMode.DefinitionLoad);
    private readonly CompileFiltersForOneInvalidationMode _invalidateCompileForNonUserEditFilters = new CompileFiltersForOneInvalidationMode(CompileInvalidationMode.InvalidateCompileForNonUserEdit);

    public CompileFilters()
    {
    }

    public CompileFilters(Func<CompileSpecification, bool> filter, CompileInvalidationMode mode)
    {
      AddFilter(filter, mode);
    }

    /// <summary>
    /// Every filter in the sequence lands in the same mode's bucket.
    /// </summary>
    public CompileFilters(IEnumerable<Func<CompileSpecification, bool>> filters, CompileInvalidationMode mode)
    {
      EnumerableHelper.ForEach(filters, filter => AddFilter(filter, mode));
    }

    public IReadOnlyList<CompileFiltersForOneInvalidationMode> GetFiltersForAllModes()
    {
      // The order is fixed: compile, DFIR, definition load, then non-user-edit compile.
      return _filtersForAllModes ??= new[] { _invalidateCompileFilters, _invalidateDfirFilters, _invalidateDefinitionLoadFilters, _invalidateCompileForNonUserEditFilters };
    }

    public bool Any()
    {
      // Stops at the first non-empty bucket; true when any mode holds at least one filter.
      return _invalidateCompileFilters.Any() || _invalidateDfirFilters.Any() || _invalidateDefinitionLoadFilters.Any() || _invalidateCompileForNonUserEditFilters.Any();
    }

    public void AddFilter(Func<CompileSpecification, bool> filter, CompileInvalidationMode mode)
    {
      // A mode that matches none of the four cases stores nothing and throws nothing.
      switch (mode)
      {
        case CompileInvalidationMode.InvalidateCompile:
          _invalidateCompileFilters.Add(filter);
          break;

        case CompileInvalidationMode.InvalidateDfir:
          _invalidateDfirFilters.Add(filter);
          break;

        case CompileInvalidationMode.DefinitionLoad:
          _invalidateDefinitionLoadFilters.Add(filter);
          break;

        case CompileInvalidationMode.InvalidateCompileForNonUserEdit:
          _invalidateCompileForNonUserEditFilters.Add(filter);
          break;
      }
    }

    public void Clear(CompileInvalidationMode invalidationMode)
    {
      // As with AddFilter, an unlisted mode leaves every bucket untouched.
      switch (invalidationMode)
      {
        case CompileInvalidationMode.InvalidateCompile:
          _invalidateCompileFilters.Clear();
          break;

        case CompileInvalidationMode.InvalidateDfir:
          _invalidateDfirFilters.Clear();
          break;

        case CompileInvalidationMode.DefinitionLoad:
          _invalidateDefinitionLoadFilters.Clear();
          break;

        case CompileInvalidationMode.InvalidateCompileForNonUserEdit:
          _invalidateCompileForNonUserEditFilters.Clear();
          break;
      }
    }

    /// <summary>
    /// Empties all four buckets; the bucket objects and any cached array from GetFiltersForAllModes
    /// stay in place.
    /// </summary>
    public void Clear()
    {
      _invalidateCompileFilters.Clear();
      _invalidateDfirFilters.Clear();
      _invalidateDefinitionLoadFilters.Clear();
      _invalidateCompileForNonUserEditFilters.Clear();
    }

    /// <summary>
    /// These expose the bucket's own list once it exists, not a snapshot; read before the first
    /// Add, they return an empty array that later Adds do not change.
    /// </summary>
    public IReadOnlyCollection<Func<CompileSpecification, bool>> InvalidateCompileFilters => _invalidateCompileFilters.Filters;
    public IReadOnlyCollection<Func<CompileSpecification, bool>> InvalidateDfirFilters => _invalidateDfirFilters.Filters;
    public IReadOnlyCollection<Func<CompileSpecification, bool>> InvalidateDefinitionLoadFilters => _invalidateDefinitionLoadFilters.Filters;
    public IReadOnlyCollection<Func<CompileSpecification, bool>> InvalidateCompileForNonUserEditFilters => _invalidateCompileForNonUserEditFilters.Filters;
  }
}
