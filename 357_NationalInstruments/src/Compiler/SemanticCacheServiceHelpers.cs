using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;

namespace NationalInstruments.Compiler
{
  internal static class SemanticCacheServiceHelpers
  {
    /// <summary>
    /// Returns the semantic cache service for the given project.
    /// </summary>
    internal static ISemanticCacheService GetSemanticCacheService(this Project project)
    {
      // Single throws unless exactly one semantic cache service is registered.
      return project.EnvoyManagerRootEnvoy.QueryService<ISemanticCacheService>().Single();
    }
  }
}
