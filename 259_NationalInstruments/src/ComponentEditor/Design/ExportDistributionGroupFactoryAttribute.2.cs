/*
 * Marks a class as a MEF export of DistributionGroupFactory that carries a GroupId as metadata, so
 * exported group factories can be told apart by that id.
 */
using System;

namespace NationalInstruments.ComponentEditor.Design
{
    [global::Foundation.Preserve(AllMembers = true)]
    [global::System.ComponentModel.Composition.Metadata]
    [global::System.AttributeUsage(global::System.AttributeTargets.Class)]
    public sealed class ExportDistributionGroupFactoryAttribute : global::System.ComponentModel.Composition.ExportAttribute, IDistributionGroupFactory
    {
        public ExportDistributionGroupFactoryAttribute(string groupId)
            : base(typeof(DistributionGroupFactory))
        {
            GroupId = groupId;
        }

        public string GroupId { get; }
    }
}
