/*
 * Handles ".gconversion" files as distribution members in the
 * "OtherFilesDistributionGroupViewModel" group. It keeps the support-file behaviour it inherits
 * and adds a Conversion content-type choice, plus a localized search category for the add dialog.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.ComponentEditor.Design
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ExportDistributionMemberItemGroupBinding("Conversion", "OtherFilesDistributionGroupViewModel", FileExtension)]
    internal class ConversionDistributionMemberItemViewModelInfo : SupportFileMemberItemViewModelInfo
    {
        /// <summary>
        /// A const because the export attribute above needs a compile-time constant.
        /// </summary>
        public const string FileExtension = ".gconversion";

        public override string MemberContentTypeId
        {
            get { return "Conversion"; }
        }

        public override string AddDialogSearchCategory
        {
            get { return LocalizedStrings.DistributionMember_ContentType_Conversion; }
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetContentTypeChoices(DistributionMemberDependencySource associatedMemberItem)
        {
            var conversion = new ChoiceCommandParameterChoice(MemberContentTypeId, null, LocalizedStrings.DistributionMember_ContentType_Conversion);
            // Append keeps the inherited choices first and puts Conversion last in the list.
            return base.GetContentTypeChoices(associatedMemberItem).Append(conversion);
        }
    }
}
