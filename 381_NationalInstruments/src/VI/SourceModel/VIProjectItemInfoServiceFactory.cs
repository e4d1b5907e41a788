/*
 * Supplies the project item info service for VIs, binding to the VirtualInstrument model
 * definition type and exporting the service as IProjectItemInfo with context menu support.
 */
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Service factory for VI.
    /// </summary>
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [ProvidedInterface(typeof(IProjectItemProvideContextMenuItems))]
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    public class VIProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // Each call creates a new service instance.
            return new VIProjectItemInfoService();
        }
    }
}
