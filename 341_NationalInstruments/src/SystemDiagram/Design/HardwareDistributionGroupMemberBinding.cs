using NationalInstruments.ComponentEditor.Design;
using System.ComponentModel.Composition;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A binding to bind the Hardware Distribution Group to hardware distribution members.
    /// </summary>
    [ExportDistributionMemberItemGroupBinding(
    "HardwareDistributionMemberContentType",
    "HardwareDistributionGroup"),
    PartCreationPolicy(CreationPolicy.Shared),
    PartMetadata("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.HardwareDistribution")]
    class HardwareDistributionGroupMemberBinding : DistributionMemberItemGroupBinding
    {
        /// <summary>
        /// Gets the id of this group.
        /// </summary>
        public override string GroupId
        {
            // Must match the group id given in the export attribute above, or the binding and the
            // export disagree.
            get { return "HardwareDistributionGroup"; }
        }

        /// <summary>
        /// Gets the id of the <see cref="DistributionMemberContentType"/>
        /// applicable to this group.
        /// </summary>
        public override string MemberContentTypeId
        {
            // Must match the member content type id in the export attribute.
            get { return "HardwareDistributionMemberContentType"; }
        }
    }
}
