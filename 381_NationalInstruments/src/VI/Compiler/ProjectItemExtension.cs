namespace NationalInstruments.VI.Compiler
{
  using Core;
  using NationalInstruments.Compiler;
  using SourceModel.Envoys;
  using System.Linq;

  /// <summary>
  /// Extension helpers that resolve services for a project item by searching the item and then its
  /// ancestors.
  /// </summary>
  internal static class ProjectItemExtension
  {
    /// <summary>
    /// Looks up the query service through the envoy, or failing that, goes up until finding a query result.
    /// </summary>
    /// <param name="envoy">The ProjectItem/VirtualProjectItem from which to start the query.</param>
    /// <typeparam name="T">The service type to look up.</typeparam>
    /// <returns>The query result, empty if no ancestor provides the service.</returns>
    internal static QueryResult<T> LookupQueryService<T>(this Envoy envoy) where T : class
    {
      // The envoy's own services win; ancestors are only consulted when it offers none.
      var result = envoy.QueryService<T>();
      if (result.Any())
      {
        return result;
      }
      // Only the nearest Envoy ancestor is tried here; the recursion climbs further one level per
      // call until an envoy answers or none is left.
      var parent = envoy.GetAncestors().OfType<Envoy>().FirstOrDefault();
      return parent == null ? new QueryResult<T>() : LookupQueryService<T>(parent);
    }

    /// <summary>
    /// Finds the inherited target compiler services.
    /// </summary>
    /// <param name="envoy">The starting point for the search.</param>
    /// <returns>The target compiler services.</returns>
    public static ITargetCompilerServices FindTargetCompilerServices(this Envoy envoy)
    {
      // A null or invalid envoy yields null rather than throwing, so callers must handle a null
      // result.
      if (envoy == null || !envoy.IsValidState())
      {
        return null;
      }
      var result = envoy.QueryInheritedService<ITargetCompilerServices>(); // This should be the correct way. Lookup is just here as a cover-all-cases.
      if (!result.Any())
      {
        // When the inherited lookup finds nothing, this walks the ancestors directly; if several
        // are found, the first is returned after the assert.
        result = envoy.LookupQueryService<ITargetCompilerServices>();
        if (result.Any())
        {
          Log.Assert(result.HasExactly(1), "There should be only one ITargetCompilerServices attached");
          return result.First();
        }
        return null;
      }
      return result.First();
    }
  }
}
