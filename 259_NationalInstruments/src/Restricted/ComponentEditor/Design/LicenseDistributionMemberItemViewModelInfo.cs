/*
 * Describes license files (.lc) as a distribution member type in the files group, with "License"
 * as the content type id and its localized search category. Unlike the EULA and palette infos, it
 * also overrides the root location choices and narrows them to a single fixed location. It appends
 * a License entry to the base content-type choices. FileExtension is a public constant, so the
 * backwards-compatible subclass registers the same extension under the other-files group.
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
    [ExportDistributionMemberItemGroupBinding("License", "FilesDistributionGroupViewModel", FileExtension)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class LicenseDistributionMemberItemViewModelInfo : SupportFileMemberItemViewModelInfo
    {
        /// <summary>
        /// The file extension associated with this distribution member item.
        /// </summary>
        public const string FileExtension = ".lc";

        /// <inheritdoc/>
        public override string MemberContentTypeId => "License";

        /// <inheritdoc/>
        public override string AddDialogSearchCategory => LocalizedStrings.DistributionMember_ContentType_License;

        /// <inheritdoc/>
        public override IEnumerable<ChoiceCommandParameterChoice> GetRootLocationChoices(DistributionDefinition distributionDefinition)
        {
            // The distribution definition is ignored, because license members can only go into the
            // IxridexLicensesDirectory root location. Exactly one choice is returned, labelled
            // with that location's localized name.
            return new ChoiceCommandParameterChoice(
                VelleviaRootLocation.IxridexLicensesDirectory,
                (ImageSource)null,
                VelleviaRootLocation.IxridexLicensesDirectory.VelleviaRootLocationToLocalizedString())
                .ToEnumerable();
        }

        /// <inheritdoc/>
        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(DistributionMemberDependencySource associatedMemberItem)
        {
            // Keyed by "License", the same string as MemberContentTypeId, with no icon.
            var licenseChoice = new ChoiceCommandParameterChoice(
                "License",
                (ImageSource)null,
                LocalizedStrings.DistributionMember_ContentType_License);

            // The license entry is appended after all of the base class's choices.
            return base.GetContentTypeChoices(associatedMemberItem).Append(licenseChoice);
        }
    }
}
