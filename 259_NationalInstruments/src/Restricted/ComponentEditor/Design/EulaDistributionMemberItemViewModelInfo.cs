/*
 * Describes EULA support files (.rtf) as a distribution member type in the files group. It
 * supplies the content type id "Eula" and the add-dialog search category, and appends a matching
 * EULA entry to the content-type choices inherited from SupportFileMemberItemViewModelInfo. The
 * export is shared. FileExtension is a public constant, so the backwards-compatible subclass can
 * register the same extension under the other-files group.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows.Media;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    /// <summary>
    /// <see cref="DistributionMemberItemViewModelInfo"/> for <see cref="FileMemberItemViewModel"/>
    /// with a custom <see cref="SupportFileMemberItemViewModelInfo.MemberContentTypeId"/>.
    /// </summary>
    [PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.DistributionDocumentUxImprovements")]
    [ExportDistributionMemberItemGroupBinding("Eula", "FilesDistributionGroupViewModel", FileExtension)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class EulaDistributionMemberItemViewModelInfo : SupportFileMemberItemViewModelInfo
    {
        /// <summary>
        /// The file extension associated with this distribution member item.
        /// </summary>
        public const string FileExtension = ".rtf";

        /// <inheritdoc/>
        public override string MemberContentTypeId => "Eula";

        /// <inheritdoc/>
        public override string AddDialogSearchCategory => LocalizedStrings.DistributionMember_ContentType_Eula;

        /// <inheritdoc/>
        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(DistributionMemberDependencySource associatedMemberItem)
        {
            // The choice key "Eula" is the same string as MemberContentTypeId, and no icon is
            // supplied.
            var eulaChoice = new ChoiceCommandParameterChoice(
                "Eula",
                (ImageSource)null,
                LocalizedStrings.DistributionMember_ContentType_Eula);

            // The base class's choices come first, so the EULA entry is always last in the
            // returned sequence.
            return base.GetContentTypeChoices(associatedMemberItem).Append(eulaChoice);
        }
    }
}
