/*
 * Casts the DependenciesCache of a project's persistent cache to ICompileSharedLookupTables; an
 * incompatible type throws InvalidCastException.
 */
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
  internal static class CompiledCodeCacheServiceUtilities
  {
    internal static ICompileSharedLookupTables GetCompileSharedLookupTables(this Project project)
    {
      return (ICompileSharedLookupTables)project.GetPersistentCache().DependenciesCache;
    }
  }
}
