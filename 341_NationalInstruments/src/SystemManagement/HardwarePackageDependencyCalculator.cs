using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PackageManagement;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using System.Collections.Generic;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// This class calculates the dependencies for a set of distribution members that apply hardware configurations,
    /// and whether to add the dependency on the Hardware Configuration Importer.
    /// </summary>
    public class HardwarePackageDependencyCalculator
    {
        private readonly ICompositionHost _host;
        private readonly Project _project;
        private const string ImportInstallerCategory = "Runtime";
        private const string ImporterPackageName = "ni-hardware-configuration-importer";
        private bool _shouldAddImporterDependency = false;

        /// <summary>
        /// Calculates hardware configuration distribution dependencies
        /// for all applicable <see cref="NationalInstruments.ComponentEditor.SourceModel.IDistributionMemberContent"/> objects in the given distribution. 
        /// </summary>
        /// <param name="distribution">A distribution containing <see cref="NationalInstruments.ComponentEditor.SourceModel.IDistributionMemberContent"/> objects
        /// from which to calculate dependencies.</param>
        internal HardwarePackageDependencyCalculator(DistributionDefinition distribution)
            : this(distribution.Components.OfType<IDistributionMemberContent>())
        {

        }

        /// <summary>
        /// Calculates hardware configuration distribution dependencies
        /// for all applicable <see cref="NationalInstruments.ComponentEditor.SourceModel.IDistributionMemberContent"/> objects
        /// in the given collection.
        /// </summary>
        /// <param name="addedMembers">A collection of distribution members from which to calculate dependencies.</param>       
        public HardwarePackageDependencyCalculator(IEnumerable<IDistributionMemberContent> addedMembers)
        {
            // The importer is required whenever any added member is a HardwareDistributionMember,
            // even if the build target is empty.
            _shouldAddImporterDependency = addedMembers.OfType<HardwareDistributionMember>().Any();
            // All members are treated as belonging to the first member's distribution. An empty
            // collection gives a null distribution, so no hardware, host or project is set.
            var distribution = addedMembers.FirstOrDefault()?.GetOwningDistribution();
            if (distribution == null || distribution.BuildTarget.IsEmpty)
            {
                Hardware = Enumerable.Empty<ISystemModelContent>();
            }
            else
            {
                var map = HardwareToDistributionMemberMap.FromDistribution(distribution);
                // This is deferred LINQ over an iterator, so the mapping lookup runs each time
                // Hardware is enumerated, not here.
                Hardware = GetAddedHardwareMappings(map, addedMembers)
                    .SelectMany(GetProcessAndWiredDownstreamConnectors);
            }
            // With no distribution the host stays null, so CalculateDependenciesAsync returns
            // nothing even when the importer would be required.
            _host = distribution?.Host;
            _project = distribution?.ReferencingEnvoy.Project;
        }

        /// <summary>
        /// Yields the mappings whose distribution member is an added member or lies under one.
        /// </summary>
        private IEnumerable<HardwareToTargetMapping> GetAddedHardwareMappings(HardwareToDistributionMemberMap map,
            IEnumerable<IDistributionMemberContent> addedMembers)
        {
            foreach (var mapping in map.HardwareInDistribution)
            {
                SystemModelDistributionMember mappedMember;
                if (map.TryGetDistributionMemberContent(mapping, out mappedMember)
                    && addedMembers.OfType<Element>().Any(
                        x => x == mappedMember || x.IsAncestorOf(mappedMember)))
                {
                    yield return mapping;
                }
            }
        }

        /// <summary>
        /// The process comes first, followed by its downstream connectors that have at least one
        /// port wired to a channel.
        /// </summary>
        private IEnumerable<ISystemModelContent> GetProcessAndWiredDownstreamConnectors(
                HardwareToTargetMapping mapping)
        {
            var process = mapping.Process;
            return process.GetConnectors()
                .Where(ConnectorHelpers.IsConnectorDownstream)
                .Where(c => c.Ports.Any(p => p.Channel != null))
                .Prepend(process);
        }

        private IEnumerable<ISystemModelContent> Hardware { get; }

        /// <summary>
        /// Calculates installer dependency package and driver runtimes used by the hardware
        /// defined for distribution members added to the distribution. 
        /// </summary>
        /// <param name="cancellationToken">Token for canceling the dependency calculation.</param>
        /// <returns>Set of installer dependency packages and driver runtime packages (if any) 
        /// for the given list of distribution members.</returns>
        public async Task<IEnumerable<Package>> CalculateDependenciesAsync(CancellationToken cancellationToken)
        {
            var packageManager = _host?.GetSharedExportedValueOrDefault<PackageManagerWrapper>();
            if (packageManager == null)
            {
                return Enumerable.Empty<Package>();
            }

            var dependencies = new List<Package>();
            // The importer package, when required, is always the first entry.
            if (_shouldAddImporterDependency)
            {
                var importerPackage = await GetImportInstallerPackageAsync(packageManager, cancellationToken);
                dependencies.Add(importerPackage);
            }

            var driverPackages = await FindHardwareDriverPackagesAsync(cancellationToken);
            // With no drivers found, the runtime query is skipped and only the importer (if any)
            // is returned.
            if (!driverPackages.Any())
            {
                return dependencies;
            }

            var runtimeDependencies
                = await packageManager.RetrievePackageDependenciesAsync(
                    driverPackages.Select(p => p.PackageName), cancellationToken);
            // Only the driver dependencies that pass IsUserVisibleRuntimePackage are kept.
            dependencies.AddRange(runtimeDependencies.Where(IsUserVisibleRuntimePackage));
            return dependencies;
        }

        /// <summary>
        /// The set merges drivers that several hardware items share, using
        /// HardwareDriverPackageInfo equality.
        /// </summary>
        private async Task<HashSet<HardwareDriverPackageInfo>> FindHardwareDriverPackagesAsync(CancellationToken cancellationToken)
        {
            var driverPackages = new HashSet<HardwareDriverPackageInfo>();
            foreach (var content in Hardware)
            {
                var diagramContent = FindDiagramContent(content);
                if (diagramContent != null)
                {
                    // Cancellation is checked only before each driver lookup. Items without
                    // diagram content are skipped without a check.
                    cancellationToken.ThrowIfCancellationRequested();
                    var contentHardware =
                        await HardwareDriverCache.FindInstalledDriverStorePackageDetailsAsync(diagramContent);
                    driverPackages.AddRange(contentHardware);
                }
            }
            return driverPackages;
        }

        /// <summary>
        /// Discovered content is swapped for its first partially or exactly matched system diagram
        /// content, or null when nothing matches. Other content is returned unchanged.
        /// </summary>
        private ISystemModelContent FindDiagramContent(ISystemModelContent content)
        {
            if (content.IsDiscoveredContent())
            {
                // Resolving discovered content requires the project, which is null when no
                // distribution was found.
                Verifier.VerifyArgumentIsNotNull(_project, nameof(_project));
                var liveSystemDefinition = LiveSystemDefinition.FindLiveSystemDefinition(_project);
                var matchMaker = HardwareMatchmaker.GetMatchmaker(liveSystemDefinition);
                var output = matchMaker.GetMatchingSystemDiagramContents<ISystemModelContent>(content, HardwareMatchStates.PartiallyOrExactlyMatched);
                content = output.FirstOrDefault();
            }

            return content;
        }

        private bool IsUserVisibleRuntimePackage(Package package)
        {
            // A missing XB-UserVisible attribute counts as false. Both conditions must hold, so a
            // user-visible package not ending in "-runtime" is dropped.
            return (package.GetBooleanAttribute("XB-UserVisible") ?? false)
                && package.PackageName.EndsWith(LocalizationHelpers.NotLocalized("-runtime"));
        }

        private async Task<Package> GetImportInstallerPackageAsync(PackageManagerWrapper packageManager, CancellationToken cancellationToken)
        {
            // An installed importer package is preferred over the locally built minimum-version
            // package.
            var allPackages = await packageManager.RetrieveAllInstalledPackagesAsync(cancellationToken);
            return allPackages.FirstOrDefault(
                    p => p.PackageName == ImporterPackageName)
                ?? GetMinimumRequiredPackage();
        }

        // If we can't find a newer version of the Hardware Configuration Importer package already installed on the system, 
        // add a dependency on the earliest supported runtime version where Hardware Config Importer became supported.
        private Package GetMinimumRequiredPackage()
        {
            return Package.CreateBuilder(ImporterPackageName)
                .WithDisplayName(LocalizedStrings.ImportInstallerDisplayName)
                .WithMaintainerName(PublicResources.NationalInstruments)
                .WithCategory(ImportInstallerCategory)
                .WithPackageVersion("6.4")
                .WithUserVisibility(true)
                .Build();
        }
    }
}
