/*
 * Binds support-file distribution members to the other-files group as one shared MEF export. It
 * supplies the group and content-type ids, an external-document icon, and a single content-type
 * choice; the ids returned below repeat the strings in the export attribute.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// An MEF export to provide information specific to support file member items.
    /// </summary>
    [ExportDistributionMemberItemGroupBinding("SupportFile", "OtherFilesDistributionGroupViewModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class SupportFileMemberItemViewModelInfo : DistributionMemberItemViewModelInfo
    {
        /// <inheritdoc />
        public override string GroupId
        {
            // Same group id as the second argument of the export attribute.
            get { return "OtherFilesDistributionGroupViewModel"; }
        }

        /// <inheritdoc />
        public override string MemberContentTypeId
        {
            // Same content-type id as the first argument of the export attribute.
            get { return "SupportFile"; }
        }

        /// <inheritdoc />
        public override ResourceUri GetIcon(Envoy componentEnvoy, bool large)
        {
            // The large flag picks the size suffix that ends the image path.
            var suffix = GetStandardPngSuffix(large);

            // The icon path is resolved against the ProjectItemViewModel type, so the image comes
            // from project explorer resources.
            return new ResourceUri(typeof(ProjectItemViewModel), string.Format("ProjectExplorer/Images/ExternalDocument{0}", suffix));
        }

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(DistributionMemberDependencySource associatedMemberItem)
        {
            // Only one choice is yielded, whatever associatedMemberItem is, and it has no image.
            yield return new ChoiceCommandParameterChoice("SupportFile", null, LocalizedStrings.DistributionMember_ContentType_SupportFile);
        }
    }
}
