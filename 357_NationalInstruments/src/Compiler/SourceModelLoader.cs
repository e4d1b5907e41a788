using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Loads a source model <see cref="Envoy"/>.
    /// </summary>
    [Export(typeof(ISourceModelLoader))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SourceModelLoader : ISourceModelLoader
    {
        /// <inheritdoc/>
        [Import]
        public IActiveProjectProvider ActiveProjectProvider { get; set; }

        /// <inheritdoc/>
        public async Task<SourceModelLoaderResult> LoadSourceModelAsync(
            CompilableEnvoyName envoyName,
            AsyncTaskPriorityToken priority)
        {
            // This is read once, so a change of active project during the awaits below does not
            // affect this load.
            Project project = ActiveProjectProvider.ActiveProject;

            ILockedSourceFile loadedSourceFile = null;
            Envoy matchingEnvoy = null;

            // If there's no active project, there is nothing to compile against.
            if (project != null)
            {
                // Resolve the Envoy against the project
                matchingEnvoy = (await project.ResolveAsync(
                    envoyName.QualifiedName,
                    new ResolveOptions(AutoResolveModes.FullyResolve))).FirstOrDefault(e => envoyName.DoesEnvoyMatch(e));

                // If the envoy is not found we will still move forward with semantic analysis.  Any Define Vi nodes will be
                // flagged with a FileNotFoundError, but there will be no cascading compile errors.
                if (matchingEnvoy != null)
                {
                    // A failed load is handled like a missing envoy: the result carries a null
                    // file but keeps the resolved envoy, so analysis can still report against it.
                    try
                    {
                        // Load the source model
                        loadedSourceFile = await matchingEnvoy.LoadAsync(new EnvoyLoadOptions
                        {
                            OpenPriority = priority
                        });
                    }
                    catch (EnvoyLoadException)
                    {
                        loadedSourceFile = null;
                    }
                }
            }

            // Both values can be null; the envoy is null when there is no project or nothing
            // matched.
            return new SourceModelLoaderResult(loadedSourceFile, matchingEnvoy);
        }
    }
}
