using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Shell;
using System;
using System.Linq;
using System.Threading.Tasks;
using Environment = System.Environment;
using NationalInstruments;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Simple loader for NG definitions that can be used by tests.
    /// </summary>
    public class SimpleNextGenFileLoader : INextGenFileLoader
    {
        private readonly ICompositionHost _host;
        private readonly CoreEventLog _log;
        private Project _project;
        private IQualifiedScope _scope;

        private const string DefaultProjectName = "Project.lvproject";
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SimpleNextGenFileLoader"/> class.
        /// </summary>
        /// <param name="host">The composition host to use.</param>
        /// <param name="log">The core event log to use.</param>
        public SimpleNextGenFileLoader(ICompositionHost host, CoreEventLog log)
        {
            _host = host;
            _log = log;
        }

        /// <summary>
        /// Initializes the project.
        /// </summary>
        public async Task InitializeAsync()
        {
            // The project must exist before any other method here, since they all use _project or
            // _scope.
            _project = await ClassicConversionHelpers.CreateProjectAsync(_host, DefaultProjectName);

            // Prefers the native target and falls back to the active target when none is found.
            var platform = _project.FindNativeTarget() ?? _project.ActiveTarget;
            var defaultBuildSpec = NationalInstruments.ComponentEditor.SourceModel.DefaultComponentHelpers.GetOrCreateDefaultBuildSpec(platform);
            // Definitions are resolved in the default build spec's parent scope.
            _scope = defaultBuildSpec.ParentScope;
        }

        /// <summary>
        /// Adds a package reference.
        /// </summary>
        public async Task AddPackageReferenceAsync(string packageReference)
        {
            // Load the package definition
            // We want to load as much of the definition as possible knowing that we will
            // only ever run the tests for conversion file types.
            try
            {
                // Failures that ExceptionHelper deems catchable are swallowed, so a missing
                // package does not stop loading; others still propagate.
                await _project.LoadPackageOrOneWithSameProvidesAsync(packageReference);
            }
            catch (Exception ex)
            when (ExceptionHelper.ShouldExceptionBeCaught(ex))
            {
                // We don't want the test to fail if we weren't able to load the package for whatever reason.
                // If its critical for the test to pass, the validation against golden images should fail.
            }
        }

        /// <summary>
        /// Load the next gen definition from a given qualified name.
        /// </summary>
        public async Task<Definition> LoadDefinitionAsync(QualifiedName qualifiedName)
        {
            var envoys = await _scope.ResolveAsync(qualifiedName);
            // Only referenced file envoys are loaded; with none resolved, null is returned rather
            // than throwing.
            var envoy = envoys.FirstOrDefault(e => e.IsReferencedFileEnvoy());
            if (envoy == null)
            {
                return null;
            }

            // Each basic cache service is initialized before loading the envoy; the foreach cast
            // throws if a service is of another type.
            foreach (DependencyTargetExportService service in envoy.GetBasicCacheServices())
            {
                await service.InitializeAsync(null);
            }

            await envoy.LoadAsync();
            return envoy.ReferenceDefinition;
        }
        
        /// <summary>
        /// Load the next gen definition from an absolute path.
        /// </summary>
        public async Task<Definition> LoadDefinitionAsync(AbsolutePath absolutePath)
        {
            return await NextGenFileLoaderHelpers.LoadDefinitionAsync(_host, _log, absolutePath);
        }

        /// <summary>
        /// Closes the project.
        /// </summary>
        public async Task CloseAsync()
        {
            // Passing false to CloseProjectAsync; call after InitializeAsync, since the project is
            // opened there.
            await _host.GetSharedExportedValue<IDocumentManager>().CloseProjectAsync(false);
        }
    }
}
