using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.PackageManagement;
using NationalInstruments.PackageManagement.SourceModel;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Computes content package dependencies for hardware from the driver packages installed on disk.
    /// </summary>
    public class ContentPackageDependencyCalculator
    {
        /// <summary>
        /// Constructs an instance of the ContentPackageDependencyCalculator.
        /// </summary>
        /// <param name="hardware"> The hardware for which to get the package dependencies. The items in this collection should be Envoys.</param>
        public ContentPackageDependencyCalculator(IEnumerable<ISystemModelContent> hardware) : this(hardware, null)
        {
        }

        /// <summary>
        /// Hardware driver package info for each root device in the user's system diagram that exists in the Windows driver store.
        /// </summary>
        public IEnumerable<HardwareDriverPackageInfo> DriverStorePackageDetails { get; private set; } = Enumerable.Empty<HardwareDriverPackageInfo>();

        /// <summary>
        /// Constructs an instance of the ContentPackageDependencyCalculator.
        /// </summary>
        /// <param name="hardware"> The hardware for which to get the package dependencies. The items in this collection should be Envoys.</param>
        /// <param name="project">Envoy root of the files.</param>
        protected ContentPackageDependencyCalculator(IEnumerable<ISystemModelContent> hardware, Project project)
        {
            // The hardware sequence is copied once here, so later changes to the caller's
            // collection do not affect this calculation and it is not enumerated again.
            this.Hardware = hardware.ToList();
            // When no project is passed, it is taken from the first hardware item's system diagram
            // envoy; with empty hardware or no envoy it stays null.
            Project = project ?? Hardware.FirstOrDefault()?.FindSystemDiagramEnvoy()?.Project;

            // Without a project no transforms are added, so the result is just the stub packages
            // found on disk.
            if (this.Project != null)
            {
                // Packages are matched by name only here, so two infos with the same name but
                // different versions are treated as the same package when attributes are inflated.
                Transforms.Add(new InflatePackageAttributesTransform(
                    Project.Host, (p1, p2) => p1.PackageName == p2.PackageName));
                Transforms.Add(new IncludeDependencyHierarchyTransform(
                    Project.Host));
                // Runs after the dependency hierarchy is expanded, so dependencies pulled in by
                // that step are filtered by the runtime deployment attribute too.
                Transforms.Add(new FilterPackagesByBooleanAttributeTransform(
                    RuntimeDeploymentPackageAttributeConstants.VisibleForRuntimeDeploymentAttribute));

                // This transform MUST be the last transform in the chain
                Transforms.Add(new RemoveIntraFamilyDependenciesTransform());
            }
        }

        /// <summary>
        /// The collection of result transforms to apply in sequence when computing dependencies.
        /// </summary>
        protected IList<IPackageDependencyCalculationResultTransform> Transforms { get; } =
            new List<IPackageDependencyCalculationResultTransform>();

        /// <summary>
        /// Hardware
        /// </summary>
        protected IReadOnlyList<ISystemModelContent> Hardware { get; }

        /// <summary>
        /// Envoy root of the diagram.
        /// </summary>
        protected Project Project { get; }

        /// <summary>
        /// Computes content package dependencies on disk.
        /// </summary>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        /// <returns>The package dependency calculation result.</returns>
        public virtual async Task<PackageDependencyCalculationResult> CalculateDependenciesAsync(CancellationToken cancellationToken)
        {
            // Replace result contents with content found on file system.
            var result = await FindHardwareDriverPackagesAsync(cancellationToken);

            // Apply transformations to generate the final result.
            foreach (var transform in Transforms)
            {
                // Each transform changes the same result object in place, so the order of the
                // Transforms list is the order the changes are applied.
                await transform.TransformResultAsync(result, cancellationToken);
            }

            return result;
        }

        /// <summary>
        /// Finds all hardware driver packages for root device level content that are installed on the user's disk.
        /// </summary>
        /// <param name="cancellationToken">CancellationToken for the operation.</param>
        /// <returns>
        /// The package dependency calculation result that has been populated with the hardware driver packages
        /// found on disk.
        /// </returns>
        private async Task<PackageDependencyCalculationResult> FindHardwareDriverPackagesAsync(CancellationToken cancellationToken)
        {
            // Hash sets drop duplicate package infos reported by several hardware items.
            var initialStorePackages = new HashSet<HardwareDriverPackageInfo>();
            var initialRuntimePackages = new HashSet<HardwareDriverPackageInfo>();
            foreach (var item in Hardware)
            {
                // Content with no diagram match is skipped and adds no packages.
                var diagramContent = FindDiagramContent(item);
                if (diagramContent != null)
                {
                    // Cancellation is only checked between hardware items that have diagram
                    // content, not during a lookup.
                    cancellationToken.ThrowIfCancellationRequested();
                    var storeResult = await HardwareDriverCache.FindInstalledDriverStorePackageDetailsAsync(diagramContent);
                    initialStorePackages.AddRange(storeResult);

                    var runtimeResult = await HardwareDriverCache.FindInstalledDriverRuntimeVisibleForDeploymentDetailsAsync(diagramContent);
                    initialRuntimePackages.AddRange(runtimeResult);
                }
            }

            // Only driver store packages are exposed here; runtime-visible packages go into the
            // result but not this property.
            DriverStorePackageDetails = initialStorePackages;

            // A package in both sets appears once because of Distinct, and every entry becomes a
            // name-and-version stub with no messages.
            return new PackageDependencyCalculationResult(
                initialStorePackages.Concat(initialRuntimePackages).Distinct().Select(info => BuildStubPackage(info)),
                messages: Enumerable.Empty<PackageDependencyMessage>());
        }

        private ISystemModelContent FindDiagramContent(ISystemModelContent content)
        {
            if (Project != null)
            {
                // The model read lock is held for the whole check and match, so the diagram cannot
                // change while discovered content is mapped.
                using (Project.AcquireModelReadLock())
                {
                    // Content that is not discovered is returned unchanged; discovered content is
                    // replaced by its first partial or exact diagram match, or null if there is
                    // none.
                    if (content.IsDiscoveredContent())
                    {
                        var definition = LiveSystemDefinition.FindLiveSystemDefinition(Project);
                        if (definition != null)
                        {
                            content = HardwareMatchmaker.GetMatchmaker(definition)
                                .GetMatchingSystemDiagramContents<ISystemModelContent>(
                                    content, 
                                    HardwareMatchStates.PartiallyOrExactlyMatched).FirstOrDefault();
                        }
                    }
                }
            }

            return content;
        }

        private static Package BuildStubPackage(HardwareDriverPackageInfo packageInfo)
        {
            var packageBuilder = Package.CreateBuilder(packageInfo.PackageName);

            // With no version the stub carries only the package name.
            if (packageInfo.PackageVersion != null)
            {
                packageBuilder.WithPackageVersion(packageInfo.PackageVersion);
            }

            return packageBuilder.Build();
        }
    }
}
