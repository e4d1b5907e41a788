using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.Distributions.SourceModel
{
    /// <summary>
    /// Represents the content type for a Conversion Definition file in a distribution
    /// </summary>
    [ExportDistributionMemberContentType(Namespace, LocalName, true, null, false, null, new[] { FileExtension }, 0.5)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal sealed class ConversionDistributionMemberContentType : CommonSupportFileDistributionMemberContentType
    {
        /// <summary>
        /// The Namespace for the conversions schema.
        /// </summary>
        internal const string Namespace = "http://www.ni.com/GComponent.xsd";

        /// <summary>
        /// The LocalName for the conversions schema.
        /// </summary>
        internal const string LocalName = "Conversion";

        /// <summary>
        /// The file extension for a actual conversion file.
        /// </summary>
        public const string FileExtension = ".gconversion";

        /// <summary>
        /// The identifier of this content type.
        /// </summary>
        public static readonly XName Identifier = XName.Get(LocalName, Namespace);

        /// <inheritdoc/>
        public override XName MemberContentTypeId => Identifier;

        /// <inheritdoc />
        protected override IEnumerable<IDistributionBuildStep> GenerateBuildStepsForMember(DistributionMemberDependencySource member)
        {
            // The base steps come first, so the add step below runs only after the support-file
            // steps for the same member.
            foreach (var buildStep in base.GenerateBuildStepsForMember(member))
            {
                yield return buildStep;
            }

            // The member is added to the add-on under the model-definition keyword, the step that
            // sets conversion files apart from other support files.
            yield return new AddToAddonDistributionBuildStep(member, NationalInstruments.ExternalFileSupport.SourceModel.ExternalFileType.ModelDefinitionTypeKeyword);
        }

    }
}
