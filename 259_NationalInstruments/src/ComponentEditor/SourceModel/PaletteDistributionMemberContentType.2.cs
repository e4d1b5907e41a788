using NationalInstruments.ComponentEditor.PackageBuilder;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A DistributionMemberContentType for Palettes
    /// </summary>
    [ExportDistributionMemberContentType(Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PaletteDistributionMemberContentType
        : DistributionMemberContentType
    {
        /// <summary>
        /// Identifier for <see cref="PaletteDistributionMemberContentType" />.
        /// </summary>
        public const string Id = "Palette";

        /// <summary>
        /// Gets a value indicating if retargeted distribution members of this content type should be included as loose external files when retargeting an add-on.
        /// </summary>
        public override bool ShouldIncludeAsExternalFileInAddon
        {
            // Palettes retargeted into an add-on travel as loose external files rather than being
            // folded into the add-on's own content.
            get { return true; }
        }

        /// <summary>
        /// Creates a build strategy for this distribution member content type
        /// </summary>
        /// <param name="distributionBuilder">The DistributionBuilder</param>
        /// <param name="member">The distribution member content</param>
        /// <returns><see cref="PaletteDistributionMemberBuildStrategy" /></returns>
        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(DistributionBuilder distributionBuilder, IDistributionMemberContent member)
        {
            // The member must be a DistributionMemberDependencySource, or this cast throws
            // InvalidCastException. The builder argument is not used by this content type.
            return new PaletteDistributionMemberBuildStrategy((DistributionMemberDependencySource)member);
        }
    }
}
