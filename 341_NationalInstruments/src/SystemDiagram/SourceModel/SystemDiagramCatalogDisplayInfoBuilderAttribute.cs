using System;
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// MEF Metadata for system diagram catalog info builders.
    /// These objects provide UI information for loading diagram elements in the source model's
    /// plain old tree and grid view.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    [Preserve(AllMembers = true)]
    public sealed class SystemDiagramCatalogDisplayInfoBuilderAttribute : BaseRegistrantAttribute
    {
        /// <summary>
        /// Constructor for SystemDiagramCatalogDisplayInfoBuilderAttribute
        /// </summary>
        /// <param name="associatedNamespace">namespace this display info builder should apply to</param>
        public SystemDiagramCatalogDisplayInfoBuilderAttribute(string associatedNamespace)
            : base(typeof(ISystemDiagramCatalogDisplayInfoBuilder), new[] { associatedNamespace }, true)
        {
        }
    }
}
