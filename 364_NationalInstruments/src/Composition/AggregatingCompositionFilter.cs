using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Core;

namespace NationalInstruments.Composition
{
  /// <summary>
  /// An <see cref="ICompositionFilter"/> that aggregates other <see cref="ICompositionFilter"/>s into a single filter, 
  /// allowing it to be treated as a single class.
  /// </summary>
  public sealed class AggregatingCompositionFilter : ICompositionFilter, IQueryService
  {
    /// <summary>
    /// The <see cref="ICompositionFilter"/>s that are aggregated into the single class.
    /// </summary>
    private readonly ICompositionFilter[] _filters;

    /// <summary>
    /// Initializes a new instance of the <see cref="AggregatingCompositionFilter"/> class.
    /// </summary>
    /// <param name="filters">The <see cref="ICompositionFilter"/>s to aggregate.</param>
    public AggregatingCompositionFilter(params ICompositionFilter[] filters)
    {
      // The array is stored as given without copying, so later changes by the caller show through.
      // A null array makes every filter method throw.
      _filters = filters;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="AggregatingCompositionFilter"/> class.
    /// </summary>
    /// <param name="filters">The <see cref="ICompositionFilter"/>s to aggregate.</param>
    public AggregatingCompositionFilter(IEnumerable<ICompositionFilter> filters) : this(filters.ToArray())
    {
    }

    /// <summary>
    /// Creates a deep copy of the <see cref="ICompositionFilter"/> instance that does not modify the parent filter.
    /// </summary>
    /// <returns>A deep copy of the <see cref="ICompositionFilter"/> instance.</returns>
    public ICompositionFilter Clone()
    {
      // Children are cloned one by one, so the copy shares no filter state with this instance.
      return new AggregatingCompositionFilter(_filters.Select(f => f.Clone()).ToList());
    }

    /// <inheritdoc />
    public FilterResult FilterCatalog(string licenseIdentifier)
    {
      // First Exclude wins and short-circuits, so later filters are not consulted. An empty filter
      // list includes everything.
      foreach (var filter in _filters)
      {
        var result = filter.FilterCatalog(licenseIdentifier);
        if (result == FilterResult.Exclude)
        {
          return result;
        }
      }
      return FilterResult.Include;
    }

    /// <inheritdoc />
    public FilterResult FilterExport(ComposablePartDefinition part, string exportIdentifier)
    {
      foreach (var filter in _filters)
      {
        var result = filter.FilterExport(part, exportIdentifier);
        if (result == FilterResult.Exclude)
        {
          return result;
        }
      }
      return FilterResult.Include;
    }

    /// <inheritdoc />
    public void FilterExportMetadata(string exportIdentifier, IDictionary<string, object> metadata)
    {
      // Every filter sees the same dictionary in order, so later filters observe the edits of
      // earlier ones.
      foreach (var filter in _filters)
      {
        filter.FilterExportMetadata(exportIdentifier, metadata);
      }
    }

    /// <inheritdoc />
    public void FilterFeatureToggleMetadata(FilterableFeatureToggleMetadata metadata)
    {
      foreach (var filter in _filters)
      {
        filter.FilterFeatureToggleMetadata(metadata);
      }
    }

    /// <inheritdoc />
    public FilterResult FilterLicensedExport(ComposablePartDefinition part, IEnumerable<string> licenseIdentifiers)
    {
      foreach (var filter in _filters)
      {
        var result = filter.FilterLicensedExport(part, licenseIdentifiers);
        if (result == FilterResult.Exclude)
        {
          return result;
        }
      }
      return FilterResult.Include;
    }

    /// <inheritdoc />
    public QueryResult<T> QueryService<T>() where T : class
    {
      // Starts with this aggregate itself if it is a T, then appends each child's results in
      // order.
      var result = new QueryResult<T>(this as T);
      foreach (var filter in _filters)
      {
        // Every child must implement IQueryService, or the cast throws InvalidCastException.
        result = result.AppendedWith(((IQueryService)filter).QueryService<T>());
      }

      return result;
    }
  }
}
