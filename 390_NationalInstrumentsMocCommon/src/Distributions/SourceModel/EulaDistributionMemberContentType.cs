using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// Represents the content type for an EULA Definition file in a distribution
    /// </summary>
    [ExportDistributionMemberContentType(Namespace, LocalName, false, new[] { "" }, false, null, new[] { FileExtension }, 0.5)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class EulaDistributionMemberContentType : EnvoyBackedDistributionMemberContentType
    {
        /// <summary>
        /// The Namespace for the EULA schema.
        /// </summary>
        internal const string Namespace = "http://www.ni.com/GComponent.xsd";

        /// <summary>
        /// The LocalName for the EULA schema.
        /// </summary>
        internal const string LocalName = "Eula";

        /// <summary>
        /// The file extension for a actual EULA file.
        /// </summary>
        public const string FileExtension = ".rtf";

        /// <summary>
        /// The identifier of this content type.
        /// </summary>
        public static readonly XName Identifier = XName.Get(LocalName, Namespace);

        /// <inheritdoc/>
        public override XName MemberContentTypeId => Identifier;

        /// <inheritdoc />
        protected override IEnumerable<IDistributionBuildStep> GenerateBuildStepsForMember(DistributionMemberDependencySource member)
        {
            // The base resolve and verify steps run first, so the checks below apply to a resolved
            // member.
            foreach (var buildStep in base.GenerateBuildStepsForMember(member))
            {
                yield return buildStep;
            }
#pragma warning disable 0618 // Recommended replacement not yet present in released versions.
            // The build configuration is checked before the EULA is added to the package, so an
            // unsupported configuration is reported before the package is changed.
            yield return new VerifyBuildConfigurationSupportsEulaBuildStep(member);
#pragma warning restore 0618
#pragma warning disable 0618 // Recommended replacement not yet present in released versions.
            yield return new AddEulaToPackageDistributionBuildStep(member);
#pragma warning restore 0618
        }

        /// <inheritdoc/>
        /// <remarks>
        /// We never have a location for EULA files.
        /// </remarks>
        protected override bool InitializeLocation(DistributionMemberDependencySource distributionMember, IDistributionMemberContentTypeInitializationInfo initializationInfo)
        {
            // True is returned without setting a root or relative location, so EULA members keep
            // whatever location they already had and initialization counts as done.
            return true;
        }
    }
}
