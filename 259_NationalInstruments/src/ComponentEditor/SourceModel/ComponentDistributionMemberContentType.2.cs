using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A distribution member content type for including a component with a distribution, either as built output
    /// or as a source library.
    /// </summary>
    [ExportDistributionMemberContentType(Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ComponentDistributionMemberContentType : DistributionMemberContentType
    {
        /// <summary>
        /// The id for this type.
        /// </summary>
        public const string Id = "Component";

        /// <inheritdoc />
        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(
            DistributionBuilder distributionBuilder, IDistributionMemberContent member)
        {
            // This assumes the member is a dependency source. Any other member type throws an
            // InvalidCastException.
            return CreateMemberBuildStrategyForComponentMember(
                (DistributionMemberDependencySource) member);
        }

        /// <summary>
        /// The build strategy is chosen from the active component configuration of the selected
        /// target, not from the member itself.
        /// </summary>
        private static IDistributionMemberBuildStrategy CreateMemberBuildStrategyForComponentMember(
            DistributionMemberDependencySource member)
        {
            var activeComponentConfig = member.SelectedQualifiedTarget.GetActiveComponentConfiguration();
            // Subtypes that can be built are packaged as built output. Every other subtype falls
            // back to being packaged as a source library.
            if (activeComponentConfig.ComponentSubtype is IBuildableComponentSubtype)
            {
                return new BuildableComponentDistributionMemberBuildStrategy(member);
            }

            return new SourceLibraryDistributionMemberBuildStrategy(member);
        }
    }
}
