/*
 * Works out package dependencies for members being added to a distribution. It gives the base
 * content calculator only the hardware processes, and their wired downstream connectors, that map
 * to the added members, along with the project that owns the distribution. Both the project and
 * the hardware mapping are found through the first added member's owning distribution. When a
 * project exists and at least one added member is hardware, an extra transform makes sure the
 * importer package is a dependency. Without a project, the calculation returns an empty result and
 * the base calculation never runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.PackageManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal class DistributionPackageDependencyCalculator : ContentPackageDependencyCalculator
    {
        /// <summary>
        /// Treats every distribution member component of the distribution as added, so the whole
        /// distribution is analysed.
        /// </summary>
        internal DistributionPackageDependencyCalculator(DistributionDefinition distribution)
            : this(distribution.Components.OfType<IDistributionMemberContent>())
        {
        }

        public DistributionPackageDependencyCalculator(IEnumerable<IDistributionMemberContent> addedMembers)
            : base(GetHardwareContentIncludingWiredConnections(addedMembers), GetProject(addedMembers))
        {
            // The importer transform is registered only for hardware members, because only they
            // need the import tool at install time.
            if (Project != null && addedMembers.OfType <HardwareDistributionMember>().Any())
            {
                Transforms.Add(new AddImportInstallerPackageTransform(Project.Host));
            }
        }

        private static Project GetProject(IEnumerable<IDistributionMemberContent> addedMembers)
        {
            // Only the first member is consulted, so every added member is assumed to share one
            // owning distribution; an empty sequence yields a null project.
            var firstDistributionMemberContent = addedMembers.FirstOrDefault();
            var owningDistribution = (firstDistributionMemberContent?.GetOwningDistribution()) as DistributionDefinition;
            return owningDistribution?.ReferencingEnvoy.Project;
        }

        private static IEnumerable<ISystemModelContent> GetHardwareContentIncludingWiredConnections(IEnumerable<IDistributionMemberContent> addedMembers)
        {
            var firstDistributionMemberContent = addedMembers.FirstOrDefault();
            var owningDistribution = firstDistributionMemberContent?.GetOwningDistribution();
            // An empty build target means no hardware can be mapped, so the base calculator
            // receives no content rather than failing.
            if (owningDistribution == null || owningDistribution.BuildTarget.IsEmpty)
            {
                return Enumerable.Empty<ISystemModelContent>();
            }

            // Each matching mapping expands into its process followed by that process's qualifying
            // connectors.
            return GetAddedHardwareMappings(
                HardwareToDistributionMemberMap.FromDistribution(owningDistribution), 
                addedMembers)
                .SelectMany(GetProcessAndWiredDownstreamConnectors);
        }

        private static IEnumerable<HardwareToTargetMapping> GetAddedHardwareMappings(HardwareToDistributionMemberMap map, IEnumerable<IDistributionMemberContent> addedMembers)
        {
            foreach (var mapping in map.HardwareInDistribution)
            {
                SystemModelDistributionMember mappedMember;
                // A mapping counts as added when its member is one of the added elements or is
                // nested under one. For example, adding a category selects every hardware mapping
                // beneath it.
                if (map.TryGetDistributionMemberContent(mapping, out mappedMember) 
                    && addedMembers.OfType<Element>().Any(x => x == mappedMember || x.IsAncestorOf(mappedMember)))
                {
                    yield return mapping;
                }
            }
        }

        private static IEnumerable<ISystemModelContent> GetProcessAndWiredDownstreamConnectors(HardwareToTargetMapping mapping)
        {
            var process = mapping.Process;
            // A connector is kept only when it is downstream and at least one of its ports has a
            // channel; Prepend puts the process ahead of those connectors.
            return process.GetConnectors()
                .Where(c => c.IsConnectorDownstream() && c.Ports.Any(p => p.Channel != null))
                .Prepend(process);
        }

        public override Task<PackageDependencyCalculationResult> CalculateDependenciesAsync(CancellationToken cancellationToken)
        {
            // Project is null when there were no members or the distribution had no referencing
            // envoy; the result then carries no packages and no messages.
            if (Project == null)
            {
                return Task.FromResult(new PackageDependencyCalculationResult(
                    Enumerable.Empty<Package>(),
                    Enumerable.Empty<PackageDependencyMessage>()));
            }

            return base.CalculateDependenciesAsync(cancellationToken);
        }
    }
}
