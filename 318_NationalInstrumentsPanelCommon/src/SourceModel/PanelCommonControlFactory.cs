/*
 * Overrides the two creation hooks of PanelCommonControlFactoryBase so that each returns a newly
 * created array viewer or cluster model; MEF exports one shared factory instance under "Panel".
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;


namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Core panel Control Factory. Provides descriptors for cluster and array.
    /// </summary>
    [ExportControlFactory("Panel", 0.2)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class PanelCommonControlFactory : PanelCommonControlFactoryBase
    {
        /// <inheritdoc />
        protected override ArrayViewerModel CreateArray()
        {
            // Each call creates a separate model, and nothing is cached here.
            return ArrayViewerModel.Create(ElementCreateInfo.ForNew);
        }

        /// <inheritdoc />
        protected override ClusterModel CreateCluster()
        {
            // As with the array, callers get a distinct cluster per call.
            return ClusterModel.Create(ElementCreateInfo.ForNew);
        }        
    }
}
