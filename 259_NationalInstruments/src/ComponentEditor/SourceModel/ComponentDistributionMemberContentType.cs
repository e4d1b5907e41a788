/*
 * Defines the shared "Component" distribution member content type. It chooses a build strategy for
 * each component member and computes package dependencies for a set of component members. The
 * build strategy depends on the component subtype of the member's selected target and, for source
 * libraries, on a feature toggle. To compute dependencies, it resolves each member and records
 * unresolved members as messages. Resolved envoys go to a PackageDependencyCalculator, and for
 * binary distributions two runtime transforms are added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.PackageManagement.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;
using NationalInstruments.ComponentEditor.Resources;
using static NationalInstruments.FeatureToggles.ComponentEditorFeatureToggles;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportDistributionMemberContentType(ComponentDistributionMemberContentType.Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ComponentDistributionMemberContentType : DistributionMemberContentType
    {
        public const string Id = "Component";

        public override bool IsBuildable => true;

        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(DistributionBuilder distributionBuilder, IDistributionMemberContent member)
        {
            // The cast requires every member of this content type to be a
            // DistributionMemberDependencySource; any other content object throws
            // InvalidCastException here.
            return CreateMemberBuildStrategyForComponentMember(distributionBuilder, (DistributionMemberDependencySource)member);
        }

        private static IDistributionMemberBuildStrategy CreateMemberBuildStrategyForComponentMember(
            DistributionBuilder distributionBuilder, DistributionMemberDependencySource member)
        {
            var componentConfiguration = member.SelectedQualifiedTarget.GetActiveComponentConfiguration();
            // This test must come before the IBuildableComponentSubtype test, because a subtype
            // can be both a source library and buildable. With the toggle on, such a subtype is
            // routed by the distribution's content type instead of always being built.
            if (IsTreatSourceLibrariesAsGllsEnabled && componentConfiguration.ComponentSubtype is SourceLibraryComponentSubtype)
            {
                // A distribution with a non-default content type, such as Binary, builds the
                // library as a component. A distribution with the default content type ships it as
                // source.
                return distributionBuilder.DistributionDefinition.ContentType != default(DistributionContentType)
                    ? new BuildableComponentDistributionMemberBuildStrategy(member) 
                    : (IDistributionMemberBuildStrategy) new SourceLibraryDistributionMemberBuildStrategy(member);
            }
            if (componentConfiguration.ComponentSubtype is IBuildableComponentSubtype)
            {
                return new BuildableComponentDistributionMemberBuildStrategy(member);
            }
            // Subtypes that are neither toggled source libraries nor buildable are always shipped
            // as source libraries.
            return new SourceLibraryDistributionMemberBuildStrategy(member);
        }

        public override async Task<PackageDependencyCalculationResult> CalculatePackageDependenciesAsync(IEnumerable<IDistributionMemberContent> members, CancellationToken cancellationToken)
        {
            // Only members whose resolved content type is this class are kept, and the cast
            // assumes each of them is a dependency source. The query is lazy and is enumerated
            // once, by the foreach below.
            var componentMembers = members.Where(member =>
            {
                return member.GetMemberContentType() is ComponentDistributionMemberContentType;
            }).Cast<DistributionMemberDependencySource>();
            // The distribution comes from the first member of the full input. It is null when the
            // input is empty, which the null-conditional accesses below allow for.
            var distribution = members.FirstOrDefault()?.GetOwningDistribution();

            var loadMessages = new List<PackageDependencyMessage>();
            var componentEnvoys = new List<Envoy>();
            foreach (var componentMember in componentMembers)
            {
                // Cancellation is checked before each member is resolved, so a cancelled token
                // stops the loop between members with OperationCanceledException.
                cancellationToken.ThrowIfCancellationRequested();
                // Dependencies must be resolved before SelectedQualifiedTarget is read; otherwise
                // the target may not be set yet.
                await componentMember.ResolveAndInitializeDependenciesAsync();
                var componentEnvoy = componentMember.SelectedQualifiedTarget;
                // An unresolved target does not stop the calculation. It adds a message,
                // attributed to the distribution's last name, that names the member's last target
                // identifier.
                if (componentEnvoy == null)
                {
                    var messageSource = distribution.Name.Last;
                    var message = string.Format(CultureInfo.CurrentCulture, LocalizedStrings.PackageDependencyCalculation_ItemHasUnresolvableDependency, componentMember.Target.Last);
                    loadMessages.Add(new PackageDependencyMessage((PackageDependencyMessageSeverity)2, messageSource, message));
                }
                else
                {
                    if (!componentEnvoy.IsComponentDefinitionEnvoy())
                    {
                        // A resolved target that is not a component definition envoy aborts the
                        // whole calculation rather than becoming a message.
                        throw new InvalidStateException("The component member did not resolve to a component definition envoy.");
                    }

                    componentEnvoys.Add(componentEnvoy);
                }
            }

            // Both flags are true only for a Binary distribution. A source distribution, or a null
            // distribution, gets no runtime transforms and no traversal into dependent in-edit
            // components.
            var result = await CalculatePackageDependenciesOfComponentsAsync(
                componentEnvoys,
                distribution?.ContentType == DistributionContentType.Binary,
                distribution?.ContentType == DistributionContentType.Binary,
                cancellationToken);
            // Load messages from unresolved members come before the calculator's own messages in
            // the combined result.
            return new PackageDependencyCalculationResult(result.Dependencies, loadMessages.Concat(result.Messages));
        }

        private Task<PackageDependencyCalculationResult> CalculatePackageDependenciesOfComponentsAsync(
            IEnumerable<Envoy> componentEnvoys,
            bool traverseIntoDependentInEditComponents,
            bool computeRuntimeDependencies,
            CancellationToken cancellationToken)
        {
            // With no envoys, an empty result is returned without creating a calculator; this also
            // keeps First() below from throwing on an empty sequence.
            if (!componentEnvoys.Any())
            {
                return Task.FromResult(new PackageDependencyCalculationResult());
            }

            var transforms = new List<IPackageDependencyCalculationResultTransform>();
            if (computeRuntimeDependencies)
            {
                // Both transforms use the host of the first envoy.
                var host = componentEnvoys.First().Host;
                transforms.Add(new InflatePackageAttributesTransform(host));
                transforms.Add(new RuntimePackageDependencyTransform(host));
            }

            var calculator = new PackageDependencyCalculator(componentEnvoys, transforms, cancellationToken)
            {
                IncludeDependenciesOfDependentEnvoyManagers = traverseIntoDependentInEditComponents
            };

            return calculator.CalculateAsync();
        }
    }
}
