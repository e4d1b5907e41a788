using System;
using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Marks a type that implements IDistributionGroupFactory
    /// for exporting.
    /// </summary>
    [PreserveAttribute(AllMembers = true)]
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportDistributionGroupFactoryAttribute : ExportAttribute, IDistributionGroupFactory
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="groupId">The group id this factory will create new DistributionGroupViewModels for.</param>
        public ExportDistributionGroupFactoryAttribute(string groupId)
            : base(typeof(DistributionGroupFactory))
        {
            // GroupId is published as metadata on an export under the DistributionGroupFactory
            // contract type.
            GroupId = groupId;
        }

        /// <summary>
        /// Gets the GroupId.
        /// </summary>
        public string GroupId { get; }
    }
}
