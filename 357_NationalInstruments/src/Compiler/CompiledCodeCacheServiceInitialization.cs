using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
  /// <summary>
  /// Registered as the project's IPersistentCache envoy service and bound to the root envoy of the
  /// envoy manager, so each project gets exactly one cache service instance.
  /// </summary>
  [ExportEnvoyServiceFactory(typeof(IPersistentCache))]
  [ProvidedInterface(typeof(ISemanticCacheService))]
  [BindsToModelDefinitionType("EnvoyManagerRootEnvoy")]
  // We want this SEF to import the persistent cache immediately, rather than deferring the operation
  [ImmediateBind]
  public class CompiledCodeCacheServiceInitialization : ProjectEnvoyServiceFactory
  {
    /// <summary>
    /// Each call yields a fresh service; the factory holds no state, so one project's cache is
    /// never shared with another.
    /// </summary>
    protected override EnvoyService CreateService()
    {
      return new CompiledCodeCacheService();
    }
  }

  /// <summary>
  /// Export an <see cref="IProvideProjectInformation"/> to let the source model know the known file extensions for the persistent cache file
  /// </summary>
  [ExportAttribute(typeof(IProvideProjectInformation))]
  public class CompiledCodeCacheProjectInformation : IProvideProjectInformation
  {
    /// <summary>
    /// IProvideProjectInformation implementation.
    /// </summary>
    /// <param name="host">Composition Framework host.</param>
    /// <returns>Array of project types (file extensions)</returns>
    public IList<string> GetProjectExtensions(ICompositionHost host)
    {
      // Only the cache file's extension is reported, so the source model treats that file as part
      // of the project.
      return new[] { CompiledCodeCacheService.FileExtension };
    }
  }

  /// <summary>
  /// <see cref="IProjectInitialization"/> implementation for the persistent cache.
  /// </summary>
  [ExportProjectInitialization]
  sealed class CompiledCodeCacheInitialization : IProjectInitialization
  {
    /// <inheritdoc/>
    public SourceModel.ITargetScopeService CreateDefaultTarget(Project project)
    {
      // The persistent cache contributes no default target, so null is returned here.
      return null;
    }

    /// <inheritdoc/>
    public void InitFromCommandLine(Project project, CommandLineArguments arguments)
    {
    }

    /// <inheritdoc/>
    public void InitializeNewProject(Project project, ProjectCreateInfo projectCreateInfo)
    {
    }

    /// <inheritdoc/>
    public void OnProjectParsed(Project project, DynamicProperties.IParsableVersionInformation parsedVersionInfo)
    {
      // Once the project is parsed, validate the cache and update it to be self consistent.
      project
        .EnvoyManagerRootEnvoy
        .QueryService<IPersistentCache>()
        .OfType<CompiledCodeCacheService>()
        .FirstOrDefault()?
        .TryCreateDatabase(true);
    }

    /// <summary>
    /// Nothing runs after background load; the completed task lets callers await without extra
    /// scheduling.
    /// </summary>
    public System.Threading.Tasks.Task OnSourceFileBackgroundLoadCompleteAsync(Project project)
    {
      return System.Threading.Tasks.Task.CompletedTask;
    }
  }
}
