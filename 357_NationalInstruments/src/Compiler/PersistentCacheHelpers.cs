using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// Extension methods for projects and <see cref="IPersistentCache"/>.
  /// </summary>
  public static class PersistentCacheHelpers
  {
    /// <summary>
    /// Returns the persistent cache service as an <see cref="IPersistentCache"/>
    /// </summary>
    public static IPersistentCache GetPersistentCache(this Project project)
    {
      // Returns null when no persistent cache service is registered.
      return project.EnvoyManagerRootEnvoy.QueryService<IPersistentCache>().FirstOrDefault();
    }

    /// <summary>
    /// Returns the persistent cache service as an <see cref="IInternalPersistentCache"/>
    /// </summary>
    internal static IInternalPersistentCache GetInternalPersistentCache(this Project project)
    {
      // The direct cast throws if the registered service does not implement the internal
      // interface.
      return (IInternalPersistentCache)project.EnvoyManagerRootEnvoy.QueryService<IPersistentCache>().FirstOrDefault();
    }
  }

  public class SemanticRevisionIdChangedEventArgs : EventArgs
  {
    public CompileSpecification CompileSpecification { get; }

    public SemanticRevisionId NewSemanticRevisionId { get; }

    public SemanticRevisionIdChangedEventArgs(CompileSpecification compileSpecification, SemanticRevisionId newSemanticRevisionId)
    {
      CompileSpecification = compileSpecification;
      NewSemanticRevisionId = newSemanticRevisionId;
    }
  }
}
