using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel.Envoys
{
    // Written new: 259/390's component and distribution code loads nested envoy managers lazily, scripts file references
    // into a package's envoy manager, and answers resolve and index hints for a package from its envoy manager.
    public partial class EnvoyManager
    {
        private bool _lazyInitialize;

        /// <summary>
        /// Gets or sets whether the manager's envoys are brought in lazily: not every envoy below it is loaded, so one
        /// not found among them is resolved before it is given up.
        /// </summary>
        public bool LazyInitialize
        {
            get
            {
                return _lazyInitialize;
            }

            set
            {
                if (_lazyInitialize != value)
                {
                    _lazyInitialize = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(LazyInitialize), !value, value, (v, _) => _lazyInitialize = v);
                }
            }
        }

        /// <summary>
        /// Gets the envoys of the manager whose files hold envoy managers of their own (nested envoy managers): a loaded
        /// file that holds one, or a file of an envoy manager file type not loaded yet.
        /// </summary>
        public IEnumerable<Envoy> EnvoyManagerReferencesInSourceFile
        {
            get
            {
                var fileTypeManager = Host?.GetSharedExportedValueOrDefault<IFileTypeManager>();
                return EnvoysInSourceFile.OfType<SourceFileReference>()
                    .Where(reference => reference.EnvoyManager == this)
                    .Where(reference => reference.ReferencedFileLoaded
                        ? reference.ReferencedFile.Definitions.OfType<EnvoyManager>().Any()
                        : fileTypeManager?.GetFileType(reference.ModelDefinitionType) is EnvoyManagerFileType)
                    .ToList();
            }
        }

        /// <summary>
        /// Adds to the manager the envoy of an existing file (made by the file type of the create info's model definition
        /// type, from its storage path).
        /// </summary>
        /// <param name="createInfo">The file's model definition type, storage path and name.</param>
        /// <returns>The new envoy.</returns>
        public Envoy AddSourceFileReference(EnvoyCreateInfo createInfo)
        {
            return Host.GetSharedExportedValue<IFileTypeManager>().GetFileType(createInfo.ModelDefinitionType).AddEnvoyForFile(this, createInfo);
        }

        /// <summary>
        /// Gathers the names that resolve in the manager: those of its envoys (relative to it) and those the resolve-hint
        /// customizers of its envoys give for what stands below them.
        /// </summary>
        /// <returns>The names.</returns>
        public async Task<HashSet<QualifiedName>> CalculateAggregateResolveHintsAsync()
        {
            var envoys = OwnEnvoys();
            var hints = new HashSet<QualifiedName>(envoys.Select(envoy => envoy.MakeRelativeDependencyName()).Where(name => !name.IsEmpty));
            foreach (var customizer in envoys.SelectMany(envoy => envoy.QueryService<IEnvoyManagerResolveHintsCustomizer>()).ToList())
            {
                hints.UnionWith(await customizer.GetResolveHintsAsync().ConfigureAwait(false) ?? Enumerable.Empty<QualifiedName>());
            }
            return hints;
        }

        /// <summary>
        /// Gathers the envoy indexes (kinds and keys) of the manager's envoys, as the project's envoy index services give
        /// them, with those the index-hint customizers of its envoys give.
        /// </summary>
        /// <returns>The kinds and keys.</returns>
        public async Task<HashSet<KindAndKey>> CalculateAggregateEnvoyIndexHintsAsync()
        {
            var envoys = OwnEnvoys();
            var project = this as Project ?? ReferencingEnvoy?.Project;
            var indexServices = project?.Envoys.SelectMany(envoy => envoy.QueryService<EnvoyIndexUpdateService>()).ToList()
                ?? new List<EnvoyIndexUpdateService>();
            var hints = new HashSet<KindAndKey>(envoys.SelectMany(envoy => indexServices.SelectMany(service => service.GetIndexesOf(envoy))));
            foreach (var customizer in envoys.SelectMany(envoy => envoy.QueryService<IEnvoyManagerEnvoyIndexHintsCustomizer>()).ToList())
            {
                hints.UnionWith(await customizer.GetEnvoyIndexHintsAsync().ConfigureAwait(false) ?? Enumerable.Empty<KindAndKey>());
            }
            return hints;
        }

        private List<Envoy> OwnEnvoys()
        {
            return EnvoysInSourceFile.Where(envoy => envoy.EnvoyManager == this).ToList();
        }
    }
}
