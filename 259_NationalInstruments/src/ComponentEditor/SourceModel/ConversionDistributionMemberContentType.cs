/*
 * Registers the shared "Conversion" member content type, which builds its members as support files
 * and includes them as external files in add-on distributions.
 */
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.PackageBuilder;

// ReSharper disable once CheckNamespace
namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportDistributionMemberContentType(Id)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ConversionDistributionMemberContentType : DistributionMemberContentType
    {
        public const string Id = "Conversion";

        public override IDistributionMemberBuildStrategy CreateDistributionMemberBuildStrategy(DistributionBuilder distributionBuilder, IDistributionMemberContent member)
        {
            // The cast requires the member to be a DistributionMemberDependencySource.
            return new SupportFileDistributionMemberBuildStrategy((DistributionMemberDependencySource)member);
        }

        /// <summary>
        /// Overrides the base default of false.
        /// </summary>
        public override bool ShouldIncludeAsExternalFileInAddon => true;
    }
}
