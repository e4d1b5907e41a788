using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// Calculates the packages that the definitions of some envoys depend on: each element of a definition is handed to the
    /// <see cref="IElementPackageDependencyDescriptor"/>s exported for its model type, their results are joined, and the
    /// result transforms then run on the joined result in the order given.
    /// </summary>
    public class PackageDependencyCalculator
    {
        private readonly IReadOnlyList<Envoy> _envoys;
        private readonly IReadOnlyList<IPackageDependencyCalculationResultTransform> _transforms;
        private readonly CancellationToken _cancellationToken;

        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="envoys">The envoys whose definitions are searched.</param>
        /// <param name="transforms">The transforms applied to the result, in order.</param>
        /// <param name="cancellationToken">Cancels the calculation.</param>
        public PackageDependencyCalculator(
            IEnumerable<Envoy> envoys,
            IEnumerable<IPackageDependencyCalculationResultTransform> transforms,
            CancellationToken cancellationToken)
        {
            _envoys = envoys.ToList();
            _transforms = transforms.ToList();
            _cancellationToken = cancellationToken;
        }

        /// <summary>
        /// Gets or sets whether the envoy managers that the definitions' envoys stand for (the libraries a component
        /// references, and those nested in them) are searched too; otherwise only the envoys' own definitions are.
        /// </summary>
        public bool IncludeDependenciesOfDependentEnvoyManagers { get; set; }

        /// <summary>
        /// Calculates the packages.
        /// </summary>
        /// <returns>The packages and the messages of the descriptors and transforms.</returns>
        public async Task<PackageDependencyCalculationResult> CalculateAsync()
        {
            var result = new PackageDependencyCalculationResult();
            foreach (var envoy in _envoys)
            {
                _cancellationToken.ThrowIfCancellationRequested();
                using (await envoy.LoadAsync())
                {
                    var definition = envoy.ReferenceDefinition;
                    if (definition == null)
                    {
                        continue;
                    }

                    var descriptors = envoy.Host.GetExports<IElementPackageDependencyDescriptor, IElementPackageDependencyDescriptorInfo>().ToList();
                    foreach (var element in await GetElementsAsync(definition))
                    {
                        var modelTypeNames = GetModelTypeNames(element.GetType());
                        foreach (var descriptor in descriptors.Where(d => d.Metadata.SupportedModelTypeNames.Any(modelTypeNames.Contains)))
                        {
                            _cancellationToken.ThrowIfCancellationRequested();
                            result.Append(await descriptor.Value.GetPackageDependenciesOfElementAsync(element, _cancellationToken));
                        }
                    }
                }
            }

            foreach (var transform in _transforms)
            {
                await transform.TransformResultAsync(result, _cancellationToken);
            }
            return result;
        }

        private async Task<IReadOnlyList<Element>> GetElementsAsync(Definition definition)
        {
            if (!IncludeDependenciesOfDependentEnvoyManagers)
            {
                return new Element[] { definition }.Concat(definition.GetDescendantsBreadthFirst(null)).ToList();
            }

            // The nested envoy managers are loaded first, so the walk reaches all of them.
            var envoyManager = definition as EnvoyManager;
            if (envoyManager != null)
            {
                await EnvoyManagerExtensions.LoadNestedEnvoyManagersAsync(envoyManager, new NationalInstruments.Restricted.SourceModel.Envoys.LoadNestedEnvoyManagersOptions());
            }
            return new Element[] { definition }.Concat(definition.GetDescendantsBreadthFirstRecurseIntoEnvoyManagers()).ToList();
        }

        private static HashSet<string> GetModelTypeNames(Type type)
        {
            var names = new HashSet<string>(type.GetInterfaces().Select(t => t.FullName));
            for (var current = type; current != null; current = current.BaseType)
            {
                names.Add(current.FullName);
            }
            return names;
        }
    }
}
