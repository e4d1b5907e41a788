/*
 * Supplies the design-time content type provider for hardware distribution members, exported as a
 * shared part whose attribute ties it to the source model content type's namespace and local name
 * and a localized group display name.
 */
using NationalInstruments.MocCommon.Distributions.Design;
using System.ComponentModel.Composition;
using System.Xml.Linq;

namespace NationalInstruments.SystemDiagram.Design
{
    [ExportDistributionMemberContentTypeContentProvider(SourceModel.HardwareDistributionMemberContentType.Namespace, SourceModel.HardwareDistributionMemberContentType.LocalName, "HardwareDistributionGroup", typeof(Restricted.SystemDesigner.Resources.LocalizedStrings), nameof(Restricted.SystemDesigner.Resources.LocalizedStrings.HardwareDistributionGroup_DisplayName), null, null, null)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class HardwareDistributionMemberContentTypeContentProvider : DistributionMemberContentTypeContentProvider
    {
        /// <inheritdoc />
        public override XName MemberContentTypeId
        {
            // Returns the same identifier the source model content type builds from those two
            // constants, so both sides agree on one XName.
            get { return SourceModel.HardwareDistributionMemberContentType.Identifier; }
        }
    }
}
