/*
 * Describes palette files (.pal) as a distribution member type in the files group. It gives the
 * content type id "Palette" and its add-dialog search category, and appends a palette entry to the
 * base content-type choices. The extension is written inline in the export attribute, and the
 * backwards-compatible subclass repeats it for the other-files group.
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
    [ExportDistributionMemberItemGroupBinding("Palette", "FilesDistributionGroupViewModel", ".pal")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class PaletteDistributionMemberItemViewModelInfo : SupportFileMemberItemViewModelInfo
    {
        /// <inheritdoc/>
        public override string MemberContentTypeId => "Palette";

        /// <inheritdoc/>
        public override string AddDialogSearchCategory => LocalizedStrings.DistributionMember_ContentType_Palette;

        /// <inheritdoc/>
        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(DistributionMemberDependencySource associatedMemberItem)
        {
            // The key "Palette" is the same string as MemberContentTypeId, and no icon is
            // supplied.
            var paletteChoice = new ChoiceCommandParameterChoice(
                "Palette",
                (ImageSource)null,
                LocalizedStrings.DistributionMember_ContentType_Palette);

            // Appended last, after every choice the base class returns.
            return base.GetContentTypeChoices(associatedMemberItem).Append(paletteChoice);
        }
    }
}
