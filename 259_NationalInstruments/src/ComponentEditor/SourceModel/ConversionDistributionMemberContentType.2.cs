using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// A distribution member content type for custom content types.
    /// This is built as a support file and is included as an external file of the addon.
    /// </summary>
    [ExportDistributionMemberContentType(Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ConversionDistributionMemberContentType : DistributionMemberContentType
    {
        /// <summary>
        /// The id for this type.
        /// </summary>
        public const string Id = "Conversion";

        /// <inheritdoc />
        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(
            DistributionBuilder distributionBuilder, IDistributionMemberContent member)
        {
            // Conversion content is always built as a support file. Like the other types, it
            // requires the member to be a dependency source.
            return new SupportFileDistributionMemberBuildStrategy((DistributionMemberDependencySource)member);
        }

        /// <inheritdoc />
        public override bool ShouldIncludeAsExternalFileInAddon => true;
    }
}
