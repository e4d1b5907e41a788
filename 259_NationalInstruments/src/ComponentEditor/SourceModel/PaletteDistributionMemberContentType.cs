using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents the content type of a distribution member that is a palette file.
    /// </summary>
    [ExportDistributionMemberContentType(Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PaletteDistributionMemberContentType : DistributionMemberContentType
    {
        /// <summary>
        /// The identifier this content type is registered with.
        /// </summary>
        public const string Id = "Palette";

        /// <inheritdoc/>
        public override bool ShouldIncludeAsExternalFileInAddon => true;
        /// <inheritdoc/>
        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(
            DistributionBuilder distributionBuilder,
            IDistributionMemberContent member)
        {
            // member must be a DistributionMemberDependencySource. Any other
            // IDistributionMemberContent throws InvalidCastException here.
            return new PaletteDistributionMemberBuildStrategy((DistributionMemberDependencySource)member);
        }
    }
}
