/*
 * Describes Conversion members (.gconversion files) for the Files group, exported only under the
 * DistributionDocumentUxImprovements toggle; with the toggle off, the backwards-compatible
 * subclass binds the same extension to the OtherFiles group instead. Both parts share the
 * FileExtension constant through the export attribute, so changing it moves both bindings.
 * Everything else, including icons and root locations, comes from
 * SupportFileMemberItemViewModelInfo. Only MemberContentTypeId, the Add dialog search category and
 * the content type choices are changed here.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// Files can be added to distributions.  This class provides some information about
    /// Conversion distribution member items.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.DistributionDocumentUxImprovements")]
    [ExportDistributionMemberItemGroupBinding("Conversion",
        FilesDistributionGroupViewModel.UniqueId, FileExtension)]
    internal class ConversionDistributionMemberItemViewModelInfo : SupportFileMemberItemViewModelInfo
    {
        /// <summary>
        /// The file extension used for dependency items.
        /// </summary>
        public const string FileExtension = @".gconversion";

        /// <inheritdoc />
        public override string MemberContentTypeId => "Conversion";

        /// <inheritdoc />
        public override string AddDialogSearchCategory => LocalizedStrings.DistributionMember_ContentType_Conversion;

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(
            DistributionMemberDependencySource associatedMemberItem)
        {
            // The id "Conversion" matches MemberContentTypeId, so picking this choice keeps the
            // member's current content type.
            ChoiceCommandParameterChoice conversionChoice = new ChoiceCommandParameterChoice("Conversion",
                null, LocalizedStrings.DistributionMember_ContentType_Conversion);
            // The Conversion choice is appended after the choices the base class offers, so it is
            // always the last option.
            return base.GetContentTypeChoices(associatedMemberItem).Append(conversionChoice);
        }
    }
}
